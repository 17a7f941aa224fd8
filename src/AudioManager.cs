/*
 * Plays audio from sources on the manager object: one looping BGM source, plus pools of two
 * sources each for effects and voices. AwakeAudioManager creates them and must run before any play
 * or stop call. A pool reuses the source already holding the same clip, then an idle source, and
 * otherwise cuts off source 0. Inspector flags decide which sources exist, and StopALLAusio
 * touches only the kinds that were created.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	const int MAX_SE_SOURCE = 2;
	const int MAX_VOICE_SOURCE = 2;

	private AudioSource BGMsource;
	[SerializeField] private bool BGMUseFlg = true;
	[SerializeField] private bool SECUseFlg = true;
	[SerializeField] private bool VoiceUseFlg;

	private AudioSource[] SEsource		= new AudioSource[MAX_SE_SOURCE];
	private AudioSource[] VoiceSource	= new AudioSource[MAX_VOICE_SOURCE];

	public void AwakeAudioManager(){
		if(BGMUseFlg){
			// Without this flag BGMsource stays null, so PlayBGM and StopBGM cannot be used.
			BGMsource = gameObject.AddComponent<AudioSource>();
			BGMsource.loop = true;
		}

		if(SECUseFlg){
			for (int i = 0; i < SEsource.Length; i++){
				SEsource[i] = gameObject.AddComponent<AudioSource>();
			}
		}

		if(VoiceUseFlg){
			for (int i = 0; i < VoiceSource.Length; i++){
				VoiceSource[i] = gameObject.AddComponent<AudioSource>();
			}
		}
	}

	// オーディオの全停止
	public void StopALLAusio(){
		if(BGMUseFlg){
			StopBGM ();
		}

		if(SECUseFlg){
			StopSE ();
		}

		if(VoiceUseFlg){
			StopVoice ();
		}
	}

	// BGMを演奏
	public void PlayBGM(AudioClip AuClip, float AuVolume = 1,bool LoopFlg = true){
		// Requesting the clip that is already loaded leaves it playing untouched, even when the
		// volume or loop arguments differ.
		if (BGMsource.clip == AuClip) { 
			return; 
		}
		BGMsource.Stop ();
		BGMsource.clip = AuClip;
		BGMsource.loop = LoopFlg; 
		BGMsource.volume = AuVolume;  
		BGMsource.Play ();
	}
	// BGMを停止
	public void StopBGM(){
		if (null != BGMsource.clip) {
			BGMsource.Stop ();
			BGMsource.clip = null;
		}
	}

	// 引数で渡されたオーディオクリップをSEを演奏
	public void PlaySE(AudioClip AuClip)
	{

		//同じデータをチェック
		foreach(AudioSource CheckSource in SEsource)
		{
			// Matching first makes a repeated effect restart on its own source instead of taking
			// the second one.
			if(CheckSource.clip == AuClip)
			{
				CheckSource.Stop();
				CheckSource.clip = AuClip;
				CheckSource.Play();
				return;
			}
		}

		// 再生していないオーディオソースを優先
		foreach(AudioSource checkSource in SEsource)
		{
			if(checkSource.isPlaying == false)
			{
				checkSource.clip = AuClip;
				checkSource.Play();
				return;
			}
		}

		// オーディオソースをリロード
		SEsource[0].Stop();
		// Reaching here means both sources hold other playing clips, e.g. A and B are playing when
		// C arrives, so source 0 is stopped and given C.
		SEsource[0].clip = AuClip;
		SEsource[0].Play();
		return;
	}
	// SEを停止
	public void StopSE()
	{
		foreach(AudioSource checkSource in SEsource)
		{
			// Clearing the clip also keeps later PlaySE calls from treating this source as a
			// repeat.
			if(checkSource.clip != null)
			{
				checkSource.Stop();
				checkSource.clip = null;
			}
		}
	}

	// SEの長さを返す
	public float ReturnSELength(AudioClip AuClip)
	{
		// クリップがあるか探す
		foreach(AudioSource checkSource in SEsource)
		{
			// Finds only clips still assigned to a source. It returns 0 if the clip was never
			// played or was cleared by StopSE.
			if(checkSource.clip == AuClip)
			{
				return checkSource.clip.length;
			}
		}
		return 0;
	}
	// 引数で渡されたオーディオクリップをVoiceを演奏
	public void PlayVoice(AudioClip AuClip)
	{
		//同じデータをチェック
		foreach(AudioSource checkSource in VoiceSource)
		{
			// Uses the same reuse order as PlaySE: same clip first, then an idle source, then
			// source 0.
			if(checkSource.clip == AuClip)
			{
				checkSource.Stop();
				checkSource.clip = AuClip;
				checkSource.Play();
				return;
			}
		}

		// 再生していないオーディオソースを優先
		foreach(AudioSource checkSource in VoiceSource)
		{
			if(checkSource.isPlaying == false)
			{
				checkSource.clip = AuClip;
				checkSource.Play();
				return;
			}
		}

		// オーディオソースをリロード
		VoiceSource[0].Stop();
		VoiceSource[0].clip = AuClip;
		VoiceSource[0].Play();
		return;
	}
	// Voiceを停止
	public void StopVoice()
	{
		foreach(AudioSource checkSource in VoiceSource)
		{
			if(checkSource.clip != null)
			{
				checkSource.Stop();
				checkSource.clip = null;
			}
		}
	}

	// ボイスの長さを返す
	public float ReturnVoiceLength(AudioClip AuClip)
	{
		// ボイスクリップがあるか探す
		foreach(AudioSource checkSource in VoiceSource)
		{
			if(checkSource.clip == AuClip)
			{
				return checkSource.clip.length;
			}
		}
		return 0;
	}
}
