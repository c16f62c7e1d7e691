// Stand-in for Unity's HeaderAttribute: a heading the editor shows above a field.
namespace UnityEngine
{
	[System.AttributeUsage (System.AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : System.Attribute
	{
		public readonly string header;

		public HeaderAttribute (string header)
		{
			this.header = header;
		}
	}
}
