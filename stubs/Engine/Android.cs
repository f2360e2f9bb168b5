// Plain stand-in for the Android activity behind AndroidJavaClass: the activation check always refuses, ads are never shown.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string mClassName;

        public AndroidJavaObject(string className) { mClassName = className; }

        public void Call(string methodName, params object[] args)
        {
            if (mClassName != Activity) { Debug.Log("AndroidJavaObject " + mClassName + "." + methodName + "(" + string.Join(", ", args) + ")"); return; }
            switch (methodName)
            {
                case "jihuoma":
                    Debug.Log("Android activity: the activation is refused.");
                    Application.Quit();
                    break;
                case "PlayBannerAd":
                case "PlayVideo":
                    Debug.Log("Android activity: " + methodName + ": no ad is shown.");
                    break;
                default:
                    Debug.Log("Android activity: " + methodName + "(" + string.Join(", ", args) + ")");
                    break;
            }
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (mClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(FieldType) == typeof(AndroidJavaObject))
                return (FieldType)(object)new AndroidJavaObject(Activity);
            Debug.Log("AndroidJavaObject " + mClassName + "." + fieldName + " is not there.");
            return default;
        }

        const string Activity = "com.unity3d.player.UnityPlayerActivity";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
