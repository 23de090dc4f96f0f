// Plain stand-in for the Android side (UnityEngine.AndroidJavaClass): the activity class that a script
// names, and the ad service behind it. Nothing runs on Android; each call is printed.
namespace UnityEngine
{
	public class AndroidJavaClass : System.IDisposable
	{
		public string class_name;

		public AndroidJavaClass(string class_name)
		{
			this.class_name = class_name;
		}

		public virtual void CallStatic(string method_name, params object[] args)
		{
			Engine.on_event("android " + class_name + "." + method_name + "(" + string.Join(", ", args) + ")");
		}

		/// <summary>Nothing to release: the stand-in holds no Java reference.</summary>
		public virtual void Dispose()
		{
		}

		public override string ToString()
		{
			return "AndroidJavaClass(" + class_name + ")";
		}
	}
}
