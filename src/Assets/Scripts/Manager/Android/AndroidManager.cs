/*
 * Wraps static calls into two Java helper classes. One returns device details as strings; the
 * other opens login or payment screens and passes along the recharge XML string where one is
 * given. Each method builds a new AndroidJavaClass per call and keeps no state, so the methods can
 * be called in any order.
 */
using Framework;
using UnityEngine;
namespace Assets.Scripts.Manager.Android
{
	public class AndroidManager : MonoSingleton<AndroidManager>
	{
		public string GetAndroidMacAddress()
		{
			string result = null;
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lanralia.texaspoker.util.MacAddressUtil");
			// The Java method is looked up by name at run time, so renaming it on the Java side
			// breaks this call without a compile error.
			result = androidJavaClass.CallStatic<string>("getMacAddress", new object[0]);
			return result;
		}
		public string GetAndroidPhoneInfo()
		{
			string result = string.Empty;
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lanralia.texaspoker.util.MacAddressUtil");
			result = androidJavaClass.CallStatic<string>("getPhoneType", new object[0]);
			return result;
		}
		public string GetAndroidPhoneVersion()
		{
			string result = string.Empty;
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lanralia.texaspoker.util.MacAddressUtil");
			result = androidJavaClass.CallStatic<string>("getAndroidVersion", new object[0]);
			return result;
		}
		public void OpenPaySelectActivity(string rechargeXml)
		{
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lanralia.texaspoker.util.SelectActivityUtil");
			// rechargeXml is passed through unchanged as the only argument, and nothing is
			// returned to C#.
			androidJavaClass.CallStatic("OpenPaySelectActivity", new object[]
			{
				rechargeXml
			});
		}
		public void StartFacebookLogin()
		{
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lanralia.texaspoker.util.SelectActivityUtil");
			androidJavaClass.CallStatic("StartFacebookLogin", new object[0]);
		}
		public void OpenGooglePay(string rechargeXml)
		{
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lanralia.texaspoker.util.SelectActivityUtil");
			androidJavaClass.CallStatic("OpenGooglePay", new object[]
			{
				rechargeXml
			});
		}
		public void OpenMolpayMoney(string rechargeXml)
		{
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lanralia.texaspoker.util.SelectActivityUtil");
			// The C# name OpenMolpayMoney differs from the Java method name OpenMolMoneypay; this
			// string is what must match the Java side.
			androidJavaClass.CallStatic("OpenMolMoneypay", new object[]
			{
				rechargeXml
			});
		}
		public void OpenMolpayVirtual(string rechargeXml)
		{
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lanralia.texaspoker.util.SelectActivityUtil");
			// Likewise, the Java name here is OpenMolVirtualpay.
			androidJavaClass.CallStatic("OpenMolVirtualpay", new object[]
			{
				rechargeXml
			});
		}
		public void StartJunmengLogin()
		{
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lanralia.texaspoker.util.SelectActivityUtil");
			androidJavaClass.CallStatic("StartJunmengLogin", new object[0]);
		}
		public void StartTorrorelLogin()
		{
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lanralia.texaspoker.util.SelectActivityUtil");
			androidJavaClass.CallStatic("StartTorrorelLogin", new object[0]);
		}
	}
}
