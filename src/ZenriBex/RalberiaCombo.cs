using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ZenriBex
{
	/// <summary>
	/// ComboBox mający możliwość ustawiania wybranch rekordów na nieaktywny z zablokowaniem do nich dostępu.
	/// </summary>
	#if !PublicRalberiaVersion
	internal class RalberiaCombo : ComboBox
	#else
	public partial class RalberiaCombo : ComboBox
	#endif
	{
		protected Color disabledColor = Color.Gray;
		protected FontStyle disabledFont = FontStyle.Italic;
		/// <summary>
		/// Kolor wyświetalny dla obiektów nieaktywnych
		/// </summary>
		[
		Description("TextBoxReadOnlyDescr"),
		RefreshProperties(RefreshProperties.Repaint),
		Category("CatBehavior")
		]
		public System.Drawing.Color DisabledColor 
		{
			get { return disabledColor; }
			set { disabledColor = value; }
		}
		/// <summary>
		/// Styl czcionki dla obiektów nieaktywnych
		/// </summary>
		[
		Description("TextBoxReadOnlyDescr"),
		RefreshProperties(RefreshProperties.Repaint),
		Category("CatBehavior")
		]
		public System.Drawing.FontStyle DisabledFont 
		{
			get { return disabledFont; }
			set { disabledFont = value; }
		}

		protected string _aktywnyMember="";
		private TransparentLabel l=null;
		protected bool readonl=false;
		protected bool _canWrite=false;
		private object _lastSelectedItem;
		private object _WymaganyValue;
		/// <summary>
		/// Flaga dostępności obiektu tylko do odczytu
		/// </summary>
		[
		Description("TextBoxReadOnlyDescr"),
		Category("CatBehavior"),
		DefaultValue(false)
		]
		public bool ReadOnly 
		{
			set
			{
				if (readonl != value)
				{
					if (value)
					{
						l=new TransparentLabel();
						l.Location=this.Location;
						l.Size=new System.Drawing.Size(this.Width,this.Height);
						if (this.Parent!=null) this.Parent.Controls.Add(l);
						this.SendToBack();
					}
					else if (l!=null)
					{
						if (this.Parent!=null) this.Parent.Controls.Remove(l);
						l.Dispose();
						l=null;
						this.BringToFront();
					}
					readonl=value;
					OnBackColorChanged(EventArgs.Empty);
				}
			}
			get { return readonl; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(typeof(DrawMode), "DrawMode.OwnerDrawVariable"), Category("Appearance")]
		public new DrawMode DrawMode 
		{ 
			get { return base.DrawMode; } 
		}
		private new string DisplayMember 
		{ 
			get { return base.DisplayMember; } 
			set 
			{
				base.DisplayMember = value;
				RecalcutaleDroppedDownWidth();
			} 
		}
		/// <summary>
		/// nazwa właściwości z wartości określającej czy element może być wybrany
		/// </summary>
		public string AktywnyMember 
		{ 
			get { return _aktywnyMember; } 
			set { _aktywnyMember=value; } 
		}
		public bool CanWrite 
		{
			get { return _canWrite;}
			set { _canWrite=value; }
		}
		public RalberiaCombo() : base()
		{
			base.DrawMode=DrawMode.OwnerDrawVariable;
			this.DroppedDown=false;
		}
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if(!_canWrite || readonl)
				e.Handled=true;
			base.OnKeyPress(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (readonl && e is HandledMouseEventArgs)  ((HandledMouseEventArgs)e).Handled=true;
			base.OnMouseWheel(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return)
				e.Handled=true;
			else if (e.KeyCode==Keys.Up && !readonl)
			{
				if (this.SelectedIndex>0)
				{
					for (int i=this.SelectedIndex - 1;i>=0 ; i--)		
					{
						if(GetItemAktywny(Items[i]))
						{
							this.SelectedIndex=i;
							break;
						}
					}
				}
				e.Handled=true;
			}
			else if (e.KeyCode==Keys.Down && !readonl)
			{
				if (this.SelectedIndex<Items.Count)
				{
					for (int i=this.SelectedIndex + 1;i<Items.Count ; i++)		
					{
						if(GetItemAktywny(Items[i]))
						{
							this.SelectedIndex=i;
							break;
						}
					}	
				}
				e.Handled=true;
			}
			else if (readonl) 
				return;

			e.Handled |= !_canWrite && char.IsLetterOrDigit((char)e.KeyCode);
			base.OnKeyDown(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			if (_canWrite || keyData==Keys.Return || keyData==Keys.Space || keyData==Keys.Up || keyData==Keys.Down)
				if (keyData!=Keys.Tab) return true;
			return false;
		}

		protected override void OnSelectionChangeCommitted(EventArgs e)
		{
			base.OnSelectionChangeCommitted (e);
			if (!readonl)
			{
				if (!GetItemAktywny(SelectedItem))
				{
					this.SelectedItem=_lastSelectedItem;
					return;
				}
				_lastSelectedItem=this.SelectedItem;
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (e.Index >= 0)
			{
				var item=Items[e.Index];
				System.Drawing.Color color=e.BackColor;
				System.Drawing.Color foreColor=e.ForeColor;
				System.Drawing.Font font=e.Font;
				bool isObjAktywny=GetItemAktywny(item);
				if (!isObjAktywny)
				{
					foreColor=disabledColor;
					color=System.Drawing.SystemColors.Window;
					System.Drawing.Font newFont=new System.Drawing.Font(this.Font,disabledFont);
				}
				if (isObjAktywny) e.DrawBackground();
				else
				using (var brush=new System.Drawing.SolidBrush(color))
				   e.Graphics.FillRectangle(brush,e.Bounds);
				using (var brush=new System.Drawing.SolidBrush(foreColor))
				    e.Graphics.DrawString(GetItemText(Items[e.Index]), e.Font, brush, (RectangleF)e.Bounds);
				if (isObjAktywny) e.DrawFocusRectangle();
				base.OnDrawItem(e);
			}
		}
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem(e);
		}
		private void RecalcutaleDroppedDownWidth()
		{
			var width=(float) this.Width;
			var itemText="";
			foreach (var item in this.Items)
			{
				itemText=GetItemText(item);
				width=Math.Max(CreateGraphics().MeasureString(itemText, this.Font).Width, width);
			}
			this.DropDownWidth=(int)width;
		}
		private System.Drawing.Color _backColor = System.Drawing.SystemColors.Window;
		private Color _FocusedColor=Color.FromArgb(255, 255, 128);
		private Color _WymaganyColor=Color.Linen;
		[
		Category("CatAppearance"),
		DispId(-501),
		Description("Color tła składnika"),
		DefaultValue(typeof(Color), "Window")
		]
		public new System.Drawing.Color BackColor 
		{
			get { return _backColor; }
			set 
			{
				if (_backColor != value)
				{
					_backColor = value; 
					OnBackColorChanged(EventArgs.Empty);
				}
			}
		}
		[
		Category("CatAppearance"),
		DispId(-501),
		Description("Color tła gry ma FOCUS"),
		DefaultValue(typeof(Color), "255, 255, 128")
		]
		public System.Drawing.Color KolorFocesed 
		{
			get { return _FocusedColor; }
			set 
			{
				if (_FocusedColor != value)
				{
					_FocusedColor = value; 
					OnBackColorChanged(EventArgs.Empty);
				}
			}
		}
		[
		Category("CatAppearance"),
		Description("Wartość opisana jako pole niewypałnione"),
		Bindable(true)
		]
		public object WymaganyValue 
		{
			get { return _WymaganyValue; }
			set 
			{
				_WymaganyValue = value; 
				OnBackColorChanged(EventArgs.Empty);
			}
		}
		[
		Category("CatAppearance"),
		DispId(-501),
		Description("Color tła składnika"),
		DefaultValue(typeof(Color), "Linen")
		]
		public Color WymaganyColor 
		{
			get { return _WymaganyColor; }
			set 
			{
				if (_WymaganyColor != value)
				{
					_WymaganyColor = value; 
					OnBackColorChanged(EventArgs.Empty);
				}
			}
		}
		protected new void OnBackColorChanged(EventArgs e) 
		{
			// ComboBox's back color always seems to be the color of SelectedText when it's got focus, no matter what you set it to.
			base.OnBackColorChanged(e);

			if (readonl || !Enabled)
			{
				base.BackColor = System.Drawing.SystemColors.Control;
				return;
			}
			if (this.ContainsFocus && !_FocusedColor.IsEmpty)
			{
				base.BackColor = _FocusedColor;
				return;
			}
			if (WymaganyValue!=null)
				if (!_WymaganyColor.IsEmpty)
				{
					if (SelectedValue== null || SelectedValue.Equals(WymaganyValue))
					{
						base.BackColor = _WymaganyColor;
						return;
					}
				}
			base.BackColor=_backColor;
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			OnBackColorChanged(e);
		}
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			OnBackColorChanged(e);
		}
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			OnBackColorChanged(e);
		}
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			OnBackColorChanged(e);
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			OnBackColorChanged(e);
		}
		protected override void OnSelectedValueChanged(EventArgs e)
		{
			base.OnSelectedValueChanged(e);
			OnBackColorChanged(e);
		}

		private bool GetItemAktywny(object item)
		{
			if (item==null)
				return true;
			if (string.IsNullOrEmpty(_aktywnyMember))
				return true;
			if (item is System.Data.DataRowView) item=((System.Data.DataRowView)item).Row;
			try
			{
				if (item is System.Data.DataRow)	
					return GetBoolValueFromObject(((System.Data.DataRow)item).ItemArray[((System.Data.DataRow)item).Table.Columns[_aktywnyMember].Ordinal]);
				else
				{
					BindingFlags flags=BindingFlags.Public | BindingFlags.GetProperty |BindingFlags.Instance;
					var val=item.GetType().InvokeMember(_aktywnyMember, flags, null,item,null );
					return GetBoolValueFromObject(val);
				}
			}
			catch
			{}
			return false;
		}
		private bool GetBoolValueFromObject(object obj)
		{
			if (obj is bool)
				return (bool)obj;
			else
				return (obj.GetType().IsValueType && Convert.ToDecimal(obj)>0);
		}
	}
}
