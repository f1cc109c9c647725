/*
 * Drives a rate button and a redeem-code field. Until "rated" is stored as 1 or disabled is set,
 * only the rate button is live; afterwards it greys out and the code field appears. Submitting a
 * code calls the Parse cloud function "redeem" and waits for it frame by frame. A colon-separated
 * reply is then turned into rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Parse;
using System.Collections;
using DarkTonic.MasterAudio;

public class RateButton : MonoBehaviour {

	public bool disabled=false;

	public Button rateButton;
	public Image rateImage;
	public InputField codeField;
	public Button submitButton;
	bool searching=false;
	string result;

	void Awake(){
		Init ();
	}

	void Init(){
		if( ASS.Instance.GetInt("rated",0) == 1 ||  disabled==true)
		{
			rateImage.enabled = false;
			rateButton.interactable = false;
			codeField.gameObject.SetActive (true);
		}else
		{
			rateImage.enabled = true;
			rateButton.interactable = true;
			codeField.gameObject.SetActive (false);
		}
	}
	
	public void OnClick(){
		ASS.Instance.SetInt("rated", 1);
		GameSpecific.RateAction ();
		MasterAudio.PlaySound("click");
		// Re-runs Init after two seconds; by then "rated" is 1, so the code field replaces the
		// rate button.
		Invoke ("Init", 2f);
	}

	public void OnSubmit(){
		MasterAudio.PlaySound("click");
		Manager.Instance.UI.ShowMessage ("Processing...");
		result = string.Empty;
		StartCoroutine ("Submit");
	}

	IEnumerator Submit(){
		
		print("Starting Search For: "+codeField.text);
		IDictionary<string,object> idDic = new Dictionary<string,object>();
		idDic.Add("deviceId", SystemInfo.deviceUniqueIdentifier);
		idDic.Add("code", codeField.text);
		idDic.Add("version",GameSpecific.version);
		idDic.Add("location",GameSpecific.locationNo);

		
		
		searching = true;
		// The continuation only records the reply; a failed call leaves result empty, which
		// ProcessResults reports as an invalid code.
		var task1 = ParseCloud.CallFunctionAsync<string>("redeem",idDic).ContinueWith(t => {
			if(t.Exception!=null){
				result = string.Empty;
			}else{
				result = t.Result;
			}
			
		});

		print ("Processing");
		// Yields one frame at a time until the cloud call completes, so the UI keeps running
		// meanwhile.
		while (!task1.IsCompleted) {
			yield return null;
		}
		
		
		print("Result: "+result);
		ProcessResults ();
		
	}
	
	void ProcessResults(){
		searching = false;
		print (result);
		if (result != null && result.Length > 0) {
			string[] separators = { ":" };
			// The reply is read as cash:weed:level. For example, "500:20:3" adds $500 and 20 g of
			// weed and sets XPLevel to 3.
			string[] output = result.Split (separators, StringSplitOptions.RemoveEmptyEntries);
			int cash=int.Parse(output[0]);
			int weed=int.Parse(output[1]);
			int level=int.Parse(output[2]);
			Game.Instance.cash += cash;
			Game.Instance.weed += weed;
			Game.Instance.XPLevel = level;
			Manager.Instance.UI.levelUp.CancelShow ();
			Manager.Instance.UI.sideNav.UpdateData ();
			Game.Instance.SaveData ();
			// Only non-zero parts are listed in the dialog.
			string reward = string.Empty;
			if(cash>0){
				reward+="$"+cash+" CASH MONEY\n";
			}
			if(weed>0){
				reward+="\n"+weed+"G. OF WEED\n";
			}
			if(level>0){
				reward+="\n"+level+" REP. LEVEL\n";
			}
			MasterAudio.PlaySound("levelup");
			Manager.Instance.UI.ShowDialog (gameObject,"Congrats! You Just Received:","" + reward,"yes",null);
			
		} else {
			Manager.Instance.UI.ShowMessage("Expired or Invalid Code!");
		}
	}
}
