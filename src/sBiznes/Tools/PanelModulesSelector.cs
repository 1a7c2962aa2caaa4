using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Konfigurator.Objects;

using SytaVo.Modules;

namespace sBiznes.Tools
{
	/// <summary>
	/// A special FlowLayoutPanel designed to display names of currently known modules and
	/// check which ones the user wants to focus on.<br /><br />
	/// 
	/// The method AddModule is used to register modules. Use the Modules List to find out 
	/// which modules are registered in this panel. Use IsSelected to find out wether or not
	/// the user checked the module.
	/// 
	/// </summary>
	public class PanelModulesSelector : UserControl
	{
		public List<ModuleID> Modules { get; private set; }

		private GroupBox _grb;
		private FlowLayoutPanel _flp;
		private Control _moduleContainer;

		/// <summary>
		/// Text displayed atop of the list. The panel operates under the GroupBox
		/// so the text is set up with said GroupBox's Text property.<br /><br />
		/// 
		/// Use this to tell the user what modules are actually displayed here(e.g. "Modules 
		/// included in your license", "Modules available to be bought" or something along the
		/// lines).
		/// </summary>
		[System.ComponentModel.Bindable(true)]
		[System.ComponentModel.Localizable(true)]
		[System.ComponentModel.Browsable(true)]
		public override string Text
		{
			get { return _grb.Text; }
			set { _grb.Text = value; }
		}


		public PanelModulesSelector()
		{
			Modules = new List<ModuleID>();
			this.BackColor = Color.Transparent;

			_flp = new FlowLayoutPanel();
			_flp.FlowDirection = FlowDirection.TopDown;
			_flp.Dock = DockStyle.Fill;
			_flp.Margin = new Padding(0);
			_flp.Padding = new Padding(0);
			// All module checkboxes live in this container, and every method reaches them through
			// it.
			_moduleContainer = _flp;

			_grb = new GroupBox();
			_grb.Dock = DockStyle.Fill;
			_grb.Margin = new Padding(0);
			_grb.Controls.Add(_flp);

			this.Controls.Add(_grb);

			// Every known module is registered on construction. Call ClearModules before adding a
			// narrower set.
			foreach(ModuleID m in ModuleID.KnownModules)
			{
				AddModule(m);
			}
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			Size s = _moduleContainer.GetPreferredSize(proposedSize);
			return new Size(s.Width + _grb.Margin.Horizontal, s.Height + _grb.Margin.Vertical);
		}

		public void ClearModules()
		{
			_moduleContainer.Controls.Clear();
			Modules.Clear();
		}

		
		/// <summary>
		/// Adds a new module.
		/// </summary>
		/// <param name="m">Module to add.</param>
		public void AddModule(ModuleID m)
		{
			SelectorCheckbox cb = new SelectorCheckbox();
			cb.Text = m.FriendlyName;
			cb.CheckAlign = ContentAlignment.MiddleLeft;
			cb.Tag = m;
			// Checkboxes are sized to half the usable width so the panel shows two columns,
			// keeping 25 pixels spare. For example, a width of 400 with no padding gives (400 -
			// 25) / 2 = 187. OnResize uses the same formula, so change both together.
			cb.Width = (_moduleContainer.Width - _moduleContainer.Padding.Horizontal - 25)/2;
			cb.Padding = new Padding(20, 0, 20, 0);
			cb.Margin = new Padding(3);

			Modules.Add(m);

			_moduleContainer.Controls.Add(cb);
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			int availableWidth = _moduleContainer.Width - _moduleContainer.Padding.Horizontal - 25;
			int cellWidth = availableWidth/2;
			foreach(Control c in _moduleContainer.Controls)
			{
				c.Width = cellWidth;
			}
		}

		/// <summary>
		/// Select the Modules included in a license.
		/// </summary>
		public void SelectByLicense(osBiznesLicencjaV2 license)
		{
			foreach(Control c in _moduleContainer.Controls)
			{
				SelectorCheckbox cb = c as SelectorCheckbox;
				if(cb != null && cb.Tag is ModuleID)
				{
					// Modules outside the license are unchecked and disabled, so the user cannot
					// select them afterwards.
					if(ModuleID.IsInLicense(license, (cb.Tag as ModuleID).ID))
					{
						cb.Checked = true;
						cb.Enabled = true;
					}
					else
					{
						cb.Checked = false;
						cb.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Determines wether or not a module is selected.
		/// </summary>
		/// <param name="module">Module to verify.</param>
		public bool IsSelected(ModuleID module)
		{
			foreach(Control c in _moduleContainer.Controls)
			{
				SelectorCheckbox cb = c as SelectorCheckbox;
				// The first checkbox whose tagged module equals the argument decides the result.
				// AddModule does not reject duplicates. A module that was never added reports
				// false.
				if(cb != null && cb.Tag is ModuleID && module.Equals(cb.Tag))
				{
					return cb.Checked;
				}
			}
			return false;
		}

		private class SelectorCheckbox : CheckBox { }
	}
}
