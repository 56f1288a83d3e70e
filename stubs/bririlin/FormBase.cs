// Stand-in for the bririlin framework's FormBase (the maker's library, not served): the base of every
// form on the FormManager's stack. Written from the overrides in src/.
namespace bririlin.unity.form
{
	public class FormBase
	{
		public int id_;
		private string softLabelL_;
		private string softLabelR_;
		private ui.Image softIconL_;
		private ui.Image softIconR_;

		public FormBase(int id)
		{
			id_ = id;
		}

		public int GetId()
		{
			return id_;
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

		public bool Push(FormBase form)
		{
			return FormManager.GetInstance().Push(form);
		}

		public bool Pop()
		{
			return FormManager.GetInstance().Pop(this);
		}

		// このフォームのソフトキー表示 (上に戻ったときにも出し直す)
		public void SetSoftLabel(string left, string right, ui.Image leftIcon, ui.Image rightIcon)
		{
			softLabelL_ = left;
			softLabelR_ = right;
			softIconL_ = leftIcon;
			softIconR_ = rightIcon;
			ApplySoftLabel();
		}

		internal void ApplySoftLabel()
		{
			if (softLabelL_ != null || softLabelR_ != null)
			{
				ui.Canvas.GetInstance().SetSoftLabel(softLabelL_, softLabelR_, softIconL_, softIconR_);
			}
		}
	}
}
