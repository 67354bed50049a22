using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements; 
using UnityEngine; 

public class UnityAdManager : _ConstData
{
	/*******************************
	 * 유니티 애드 RETURN 결과값
	 */
	int n_Type = 0;

	/*******************************
	 * 유니티 애드 Start 타임아웃 처리
	 */
	bool b_AlertPrograssDone;	
	UIManagerGameScene g_UIManagerScript;       // 팝업관리스크립트 전달변수
	
	
	[SerializeField]
	private Boolean enableTestMode;
	
	private String iosGameId = "YOUR_IOS_GAME_ID";
	private String androidGameId = "YOUR_ANDROID_GAME_ID";
	private String zoneId;  
	
	void Awake() 
	{

	}	
	
	// Use this for initialization
	void Start () 
	{
		enableTestMode = false; // disable test mode
	}

	public void PlayUnityAdVideo(int type)
	{
		// Stored before the ad is shown, because the result callback reads it later to pick the
		// reward.
		n_Type = type;
		
		if( g_UIManagerScript == null && GameObject.Find("UI_Manager_Script") != null ) 
			g_UIManagerScript = GameObject.Find("UI_Manager_Script").GetComponent<UIManagerGameScene>();

		MyAdsManager.Instance.SetCallback( OnAdsResult );
		MyAdsManager.Instance.ShowAds( eMyAdsTypes.VIDEO );
	}
	
	//UINITY 광고를 전달한다.
	IEnumerator AdStart()
	{
		//variables
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		
		if (string.IsNullOrEmpty(zoneId))
			zoneId = null; // defaults to "defaultZone"
		
		if( g_UIManagerScript == null && GameObject.Find("UI_Manager_Script") != null ) 
			g_UIManagerScript = GameObject.Find("UI_Manager_Script").GetComponent<UIManagerGameScene>();

		
		//Alert : Prograss 출력
		g_UIManagerScript.AlertPopupPrograssON();
		
		//5초 뒤에 Magic Number 가 지정되도록 하면서 프로그레스도 정지한다.
		b_AlertPrograssDone = false;
		// Invoke and CancelInvoke find the method by its string name, so renaming
		// ForceAlertPrograssDone breaks the timeout without a compile error.
		Invoke("ForceAlertPrograssDone", 5.0f);
		
		////Wait for AD is Ready or Time Out


		while(b_AlertPrograssDone == false )
		{
			//Prograss 계속 처리
			g_UIManagerScript.AlertPopupProcessing();
			
			if (Advertisement.isInitialized && Advertisement.IsReady ())
			{
				b_AlertPrograssDone = true;
				// Cancelling keeps a pending timeout from ending a later wait early.
				CancelInvoke("ForceAlertPrograssDone");
				
				//Prograss Dispear
				g_UIManagerScript.AlertPopupOFF(GAME_STATE_FREE_AD);
				
				//Show
				Advertisement.Show (zoneId, options);
				break;
			}

			// Polls once per frame until the ad is ready or five seconds pass.
			yield return null;
		}
		
		if (Advertisement.isInitialized == false || Advertisement.IsReady () == false)
		{
			//Alert : 광고를 준비할 수 없어요 출력
			g_UIManagerScript.AlertPopupSwitch(GAME_POPUP_TYPE_PROGRESS, "The video is not available yet. Try again later");
		}
	}
	
	//MagicNumber Start
	void ForceAlertPrograssDone() 
	{
		b_AlertPrograssDone = true;
	}
	
	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished : 
				// Type 1 opens the key popup and type 2 starts the next stage. Any other type
				// finishes without a reward.
				if(n_Type == 1 )
				{
					g_UIManagerScript.KeyPopupON(RubyTeacherType.AD);
				}
				else if(n_Type == 2 )
				{
					g_UIManagerScript.NextStageStartByAd();
				}
				
				break;
			case ShowResult.Skipped : 

				break;
			case ShowResult.Failed : 
				
				break;
		}
	}
		
	//Activate
	public bool ReadyUnityAdVideo()
	{
		//Check Ready
		return MyAdsManager.Instance.IsAdsAvailable( eMyAdsTypes.VIDEO );
	}

	public void OnAdsResult( eMyAdsTypes adsType, bool result )
	{
		if( adsType == eMyAdsTypes.VIDEO )
		{
			// Any false result is treated as Skipped, so it grants no reward.
			HandleShowResult( result ? ShowResult.Finished : ShowResult.Skipped );
		}
	}
}
