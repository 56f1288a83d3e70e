// Stand-in for the bririlin framework's Forms.Form (the maker's library, not served): src only names the
// type (a using alias in src/form/SubForm.cs), so it is an empty class.
namespace bririlin.unity.ui.Forms
{
	public class Form
	{
	}
}
