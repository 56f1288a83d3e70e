// Stand-in for the bririlin framework's FormManager (the maker's library, not served): the form stack.
// Push calls Init, a form that becomes the top again gets Resume, a removed form gets Finish.
// Update is one framework step: the canvas latches the keys, then the top form updates.
// DrawAllForms draws the whole stack bottom to top into the canvas Graphics (its record starts anew).
// OnTouchEvent hands a touch to the top form; a click it passes on goes to SetTouchValue (a button, id 1 or 4,
// presses the key its value names; an item, id 0 or 2, is chosen, and a second click on it decides).
using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.ui;

public class FormManager
{
	private static FormManager instance_;

	private readonly List<FormBase> forms_ = new List<FormBase>();
	private bool drawing_;

	public static FormManager GetInstance()
	{
		if (instance_ == null)
		{
			instance_ = new FormManager();
		}
		return instance_;
	}

	public bool Push(FormBase form)
	{
		forms_.Add(form);
		form.Init();
		return true;
	}

	public bool Pop(FormBase form)
	{
		int index = forms_.IndexOf(form);
		if (index < 0)
		{
			return false;
		}
		bool top = index == forms_.Count - 1;
		forms_.RemoveAt(index);
		form.Finish();
		if (top && forms_.Count > 0)
		{
			FormBase next = GetTopForm();
			next.ApplySoftLabel();
			next.Resume();
		}
		return true;
	}

	// 今の画面を入れ替える: keep でなければ重なっているフォームもすべて外す (コードはいつも false を渡す)
	public bool ChangeCurrentForm(FormBase form, bool keep)
	{
		RemoveAllForms();
		return Push(form);
	}

	public bool RemoveAllForms()
	{
		while (forms_.Count > 0)
		{
			FormBase form = GetTopForm();
			forms_.RemoveAt(forms_.Count - 1);
			form.Finish();
		}
		return true;
	}

	// 0 = 一番下
	public FormBase GetForm(int index)
	{
		return forms_[index];
	}

	public int GetFormIndex(FormBase form)
	{
		return forms_.IndexOf(form);
	}

	public int GetFormsNum()
	{
		return forms_.Count;
	}

	public FormBase GetTopForm()
	{
		return (forms_.Count > 0) ? forms_[forms_.Count - 1] : null;
	}

	// 1フレーム分の更新
	public void Update()
	{
		Canvas.GetInstance().UpdateKeyState();
		FormBase top = GetTopForm();
		if (top != null)
		{
			top.Update();
		}
	}

	public void DrawAllForms()
	{
		if (drawing_)
		{
			return;
		}
		drawing_ = true;
		try
		{
			Graphics g = Canvas.GetInstance().GetGraphicsInstance();
			g.Clear();
			// 描画中に積み替えられても落ちないように写しを使う
			FormBase[] forms = forms_.ToArray();
			for (int i = 0; i < forms.Length; i++)
			{
				g.SetOrigin(0, 0);
				forms[i].Draw(g);
			}
		}
		finally
		{
			drawing_ = false;
		}
	}

	public bool OnTouchEvent(bririlin.unity.surface.TouchEvent e)
	{
		FormBase top = GetTopForm();
		if (top == null)
		{
			return false;
		}
		if (top.OnTouchEvent(e) && e.type == bririlin.unity.surface.TouchEvent.TYPE_CLICK && e.component != null)
		{
			int value = e.component.value;
			int type = value & unchecked((int)0xffff0000);
			int id = e.component.id;
			if (type == 0 && (id == 1 || id == 4))
			{
				// ボタン: 値はキーのビット番号
				type = 0x10000;
			}
			else if (type == 0 && id == 0)
			{
				// 項目: 値はカーソル位置 (StatusY)
				type = 0x30000;
			}
			if ((id == 0 || id == 2) && top.GetTouchValue(type, 0) == (value & 0xffff))
			{
				// 選ばれている項目をもう一度押すと決定
				Canvas.GetInstance().KeyClick(Canvas.KEY_OK);
			}
			else
			{
				top.SetTouchValue(type | (value & 0xffff), value & 0xffff);
			}
		}
		return true;
	}
}
