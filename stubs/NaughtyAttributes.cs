// Stand-in for the NaughtyAttributes package: the marker the scripts use.
namespace NaughtyAttributes
{
	public class ButtonAttribute : System.Attribute { }
}
