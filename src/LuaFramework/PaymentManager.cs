/*
 * Forwards app-store and purchase requests to the Unity player's current Android activity. Each
 * call looks the activity up again and invokes a Java method by name, so the activity must define
 * methods named ToAppStore and UnityToAndroid.
 */
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// 支付和应用商店由Android的当前Activity处理，结果经PayMoneyCallBack回来
    /// </summary>
    public class PaymentManager
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static PaymentManager _instance;

        public static PaymentManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PaymentManager();
                }
                return _instance;
            }
        }

        private AndroidJavaObject CurrentActivity()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return jc.GetStatic<AndroidJavaObject>("currentActivity");
        }

        public void ToAppStore()
        {
            CurrentActivity().Call("ToAppStore");
        }

        public void UnityToAndroid(string callbackFunc, string productId, int iapId)
        {
            CurrentActivity().Call("UnityToAndroid", callbackFunc, productId, iapId);
        }
    }
}
