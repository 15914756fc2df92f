// Stand-in for Unity's Java bridge to the Android activity, which these machines lack: a call on the
// current activity is printed; it shows no ad and takes no payment, and nothing answers.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string name;

        public AndroidJavaObject(string className) { name = className; }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(fieldName);

        public void Call(string methodName, params object[] args) =>
            Host.Show("android " + name + "." + methodName + "(" + string.Join(", ", args) + ")");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
