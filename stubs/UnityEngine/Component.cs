// Stand-in for Unity's Component: a part of a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		/// <summary>
		/// A component goes by the name of its object.
		/// </summary>
		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.tag == tag;
		}

		public void SendMessage (string method_name)
		{
			gameObject.SendMessage (method_name);
		}

		public void SendMessage (string method_name, object value)
		{
			gameObject.SendMessage (method_name, value);
		}

		internal Component copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}
}
