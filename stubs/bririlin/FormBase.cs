// Stand-in for the bririlin framework's FormBase (the maker's library, not served): the base of every
// form on the FormManager's stack. Written from the overrides in src/.
namespace bririlin.unity.form
{
	public class FormBase
	{
		public int id_;

		public FormBase(int id)
		{
			id_ = id;
		}

		public virtual bool Init() { return true; }
		public virtual bool Resume() { return true; }
		public virtual bool Finish() { return true; }
		public virtual bool Update() { return true; }
		public virtual void Draw(bririlin.unity.ui.Graphics g) { }
		public virtual bool OnTouchEvent(bririlin.unity.surface.TouchEvent e) { return false; }
		public virtual int GetTouchValue(int type, int index) { return 0; }
		public virtual void SetTouchValue(int type, int value) { }
		public virtual bool CheckMainWindow() { return true; }
	}
}
