// Stand-in for the UniShare plug-in: Facebook and Twitter sign-in and sharing. No social network is
// reached: Authorize binds the account, Share logs the text it would post and answers through
// OnCallBack (OK when bound, a failure with a description when not), Logout unbinds.
using System;
using UnityEngine;

namespace UniShare
{
	public enum ReturnType { OK, Failed }

	public enum PlatformType { Facebook, Twitter }

	public class ResponseResult
	{
		public ReturnType returnType;
		public PlatformType platformType;
		public string description = string.Empty;
	}

	public abstract class SocialPlatform
	{
		readonly PlatformType platform;
		public event Action<ResponseResult> OnCallBack;
		public bool IsBinded { get; private set; }

		protected SocialPlatform (PlatformType platform) { this.platform = platform; }

		// Both platforms as new, signed out.
		internal static void Reset ()
		{
			Facebook.instance = new Facebook();
			Twitter.instance = new Twitter();
			Twitter.bindedSucess = false;
		}

		public virtual void Authorize ()
		{
			IsBinded = true;
			Engine.Write(platform + ": authorized");
		}

		public virtual void Logout ()
		{
			IsBinded = false;
			Engine.Write(platform + ": logged out");
		}

		public void Share (string text)
		{
			var result = new ResponseResult { platformType = platform, returnType = IsBinded ? ReturnType.OK : ReturnType.Failed };
			if (IsBinded) Engine.Write(platform + ": posts \"" + text.Replace("\n", "\\n") + "\"");
			else result.description = "not authorized";
			if (OnCallBack != null) OnCallBack(result);
		}
	}
}

public class Facebook : UniShare.SocialPlatform
{
	public static Facebook instance = new Facebook();
	internal Facebook () : base(UniShare.PlatformType.Facebook) { }
}

public class Twitter : UniShare.SocialPlatform
{
	public static Twitter instance = new Twitter();
	public static bool bindedSucess;
	internal Twitter () : base(UniShare.PlatformType.Twitter) { }

	public override void Authorize ()
	{
		base.Authorize();
		bindedSucess = true;
	}

	public override void Logout ()
	{
		base.Logout();
		bindedSucess = false;
	}
}
