/*
 * Shares a fixed promotional message to Twitter or Facebook through the UniShare singletons and
 * reports progress in a 3D status label and a timed on-screen toast. ShareTwitterLink and the
 * ShareFacebookLink coroutine set "Please Wait." and arm onlyOnce; when Twitter is not yet bound,
 * shareOnce defers the post until OnGUI sees Twitter.bindedSucess. The platform callbacks
 * registered in Start write the result text, start the three-second ToastMessage coroutine on
 * success, and copy the text into messageToDisplay only for the first callback after a request.
 * Update pushes messageToDisplay into the label every frame and blanks it while the network is
 * unreachable.
 */
using System.Collections;
using UnityEngine;
public class ShareMeUnishare:MonoBehaviour
{


	public TextMesh displayStatusText;
	public GUIStyle toastMessageGUIStyle;
	string shareText = "Hey,\n I wanted to share this game with you. URL: https://play.google.com/store/apps/details?id=com.dalvavio.zombiestrokes";
    string messageToDisplay;
	/// <summary>
	/// Cleared before each Twitter post and appended with every Twitter result, success or failure;
	/// Facebook results are not added.
	/// </summary>
	protected System.Collections.Generic.List<UniShare.ResponseResult> failedList =	new System.Collections.Generic.List<UniShare.ResponseResult>();

	/// <summary>
	/// True only while a ToastMessage coroutine is between its start and its three-second wait
	/// ending.
	/// </summary>
	bool toastMessageEnabled;
	string aPlatformLog = string.Empty;
	string toastText = string.Empty;
	/// <summary>
	/// Reference resolution the toast is laid out in, chosen once in Start and scaled to the real
	/// screen in ToastMessageGUI.
	/// </summary>
	float originalWidth;
	float originalHeight;
	private bool isPostFailed;
	/// <summary>
	/// Set when Twitter authorization is requested so the post happens once binding succeeds;
	/// cleared right after that post.
	/// </summary>
	bool shareOnce;
	bool successfullyPosted;
	/// <summary>
	/// Lets only the first callback after a share request overwrite the status label, so later
	/// callbacks change just the toast text.
	/// </summary>
	bool onlyOnce;

	private void Start()
	{
		toastMessageEnabled = false;
		shareOnce=false;
        onlyOnce=false;
        successfullyPosted=false;
		Facebook.instance.OnCallBack += onShareFacebookCallBack;
		Twitter.instance.OnCallBack += onShareTwitterCallBack;
		// Example: a 480-pixel-wide screen uses the 1024x768 layout, a 1280-pixel one uses
		// 1280x800.
		if(Screen.width > 500)
		{
			originalWidth = 1280;
			originalHeight = 800;
		}
		else
		{
			originalWidth = 1024;
			originalHeight = 768;
		}
	}

	private void Update()
	{
		displayStatusLabel();
		if(iPhoneSettings.internetReachability == iPhoneNetworkReachability.NotReachable)
		{
			messageToDisplay = string.Empty;
		}

		// Logs out of each bound platform before quitting.
		if(Input.GetKey(KeyCode.Escape))
		{	
			if(Facebook.instance.IsBinded)
				Facebook.instance.Logout();
			if(Twitter.instance.IsBinded)
				Twitter.instance.Logout();
			Application.Quit();
		}
	}
	private void OnGUI()
	{
		// OnGUI can run several times per frame; clearing shareOnce inside ShareTwitter keeps the
		// deferred post to a single call.
		ShareTwitter();
		ToastMessageGUI();
	}
	private void ToastMessageGUI()
	{

		// Example: a 1280x720 screen with the 1280x800 reference gives (1, 0.9), so the toast at y
		// = 800 - 70 = 730 is drawn at y = 657 pixels.
		Vector2 resizeRatio = new Vector2(Screen.width /	originalWidth, Screen.height / originalHeight);
		Matrix4x4 guiMatrix =Matrix4x4.identity;
		guiMatrix.SetTRS(new Vector3(1.0f, 1.0f, 1.0f), Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1.0f));
		GUI.matrix = guiMatrix;
		if(toastMessageEnabled)
		{
			GUI.Button(new Rect(originalWidth/2-100, originalHeight-70, 200,50), toastText,	toastMessageGUIStyle);
		}
		// Restores the matrix so later GUI calls are not scaled.
		GUI.matrix = Matrix4x4.identity;
	}
	private void ShareFacebook()
	{
		Facebook.instance.Share(shareText + ". Posted at "+System.DateTime.Now.ToString());
	}

	private void ShareTwitter()
	{
		if (Twitter.bindedSucess&&shareOnce)
		{
				Share();			
				shareOnce=false;
		}
	}

	private void Share()
	{
			print ("SHare Now");
			failedList.Clear();
			string msg = string.Format("{0} create at {1}", shareText, System.DateTime.Now.ToString());
			Twitter.instance.Share(msg);
	}

	#region 分享回调
	public void	onShareFacebookCallBack(UniShare.ResponseResult res)
	{
		// With no network the result is ignored and only the status label changes.
		if(iPhoneSettings.internetReachability!=iPhoneNetworkReachability.NotReachable){
		if(res.returnType == UniShare.ReturnType.OK)
		{
			aPlatformLog = string.Format("Share to {0} success!\n",	res.platformType.ToString());
			toastText="URL Posted Successfully on your \nFacebook wall!";
			// Started by name, so renaming ToastMessage breaks it; an earlier toast still running
			// will hide this one when its own three seconds end.
			StartCoroutine("ToastMessage");
				if(onlyOnce)
					{ messageToDisplay=toastText;
					onlyOnce=false;
					}
		}
		else
		{
			aPlatformLog = string.Format("Share to {0} failed:{1}|{2}\n",	res.platformType.ToString(),	res.returnType.ToString(), res.description.ToString());
			// On failure the toast text changes but no coroutine starts, so it shows only if a
			// toast is already visible.
			isPostFailed=true;
			toastText="Unexpected error\nPlease try again.";
			if(onlyOnce)
				{ messageToDisplay=toastText;
					onlyOnce=false;
					}
		}
		}else
		{ messageToDisplay="Internet Not Available.";}

	}




	public void	onShareTwitterCallBack(UniShare.ResponseResult	res)
	{
		if(iPhoneSettings.internetReachability!=iPhoneNetworkReachability.NotReachable){
		if(res.returnType == UniShare.ReturnType.OK)
		{
			aPlatformLog = string.Format("Share to {0} success!\n",	res.platformType.ToString());
			toastText="URL tweeted Successfully!";
			StartCoroutine("ToastMessage");
			successfullyPosted=true;

				if(onlyOnce)
				{
				
						  messageToDisplay=toastText;
					onlyOnce=false;
				}
		}
		else
		{
			aPlatformLog = string.Format("Share to {0} failed:{1}|{2}\n",	res.platformType.ToString(),	res.returnType.ToString(), res.description.ToString());
			isPostFailed=true;
			// The toast gets the detailed platform log while the label gets a generic message.
			toastText=aPlatformLog+ "; Posting failed due to some unexpected error";
				if(onlyOnce)
				{
					messageToDisplay="Unexpected error\nPlease try again.";
					onlyOnce=false;
				}
		}
		failedList.Add(res);
		}else
		{ messageToDisplay="Internet Not Available.";}
	}
	#endregion

	/// <summary>
	/// Entry point for the Twitter share; posts at once when already bound, otherwise requests
	/// authorization and leaves the post to ShareTwitter.
	/// </summary>
	public void ShareTwitterLink(){
		if(iPhoneSettings.internetReachability!=iPhoneNetworkReachability.NotReachable){
			messageToDisplay="Please Wait.";
			onlyOnce=true;
			if(!Twitter.instance.IsBinded)
			{
			Twitter.instance.Authorize();
			shareOnce=true;
			}
			else
			Share();
		}else
		{ messageToDisplay="Internet Not Available.";}
	}

	IEnumerator ShareFacebookLink()
	{
		if(iPhoneSettings.internetReachability!=iPhoneNetworkReachability.NotReachable){
		messageToDisplay="Please Wait.";
		onlyOnce=true;
		if(!Facebook.instance.IsBinded)
			Facebook.instance.Authorize();
		float	time = 0;
		while(time < 1f)
		{
			time *= Time.deltaTime;
			time++;
		}
		// After two seconds the share is sent whether or not authorization has finished.
		yield return new WaitForSeconds(2f);
        ShareFacebook();
    }else
	{ messageToDisplay="Internet Not Available.";}
    }
	void displayStatusLabel()
	{
		// Runs every frame from Update, so any change to messageToDisplay appears on the next
		// frame.
		displayStatusText.text = messageToDisplay;
	}

	void MakeMessageToDisplayToNull()
	{
		// Sets an empty string, not null.
		messageToDisplay=string.Empty;
	}
	IEnumerator ToastMessage()
	{
		toastMessageEnabled = true;
		yield return new WaitForSeconds(3f);
		toastMessageEnabled = false;
	}




}
