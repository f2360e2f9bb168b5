// Plain stand-in for the Android activity behind AndroidJavaClass: the activation check always refuses, ads are never shown.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal AndroidJavaObject() { }

        // Every call reaches the activity: jihuoma is the activation check, PlayBannerAd and PlayVideo are ads.
        public void Call(string methodName, params object[] args)
        {
            if (methodName == "jihuoma")
            {
                Debug.Log("Android activity: the activation is refused.");
                Application.Quit();
            }
            else
                Debug.Log("Android activity: " + methodName + ": no ad is shown.");
        }

        // UnityPlayer.currentActivity, the only field asked for.
        public FieldType GetStatic<FieldType>(string fieldName) { return (FieldType)(object)new AndroidJavaObject(); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
