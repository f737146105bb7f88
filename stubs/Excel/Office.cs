// Stand-in for Excel: the Office command bars (Microsoft.Office.Core), the add-in contract (Extensibility) and stdole.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);
	public delegate void _CommandBarComboBoxEvents_ChangeEventHandler(CommandBarComboBox Ctrl);

	public enum MsoControlType { msoControlButton = 1, msoControlDropdown = 3, msoControlComboBox = 4, msoControlPopup = 10 }
	public enum MsoButtonStyle { msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }
	public enum MsoBarPosition { msoBarTop = 1, msoBarPopup = 5 }

	public interface CommandBars : IEnumerable
	{
		CommandBar this[object Index] { get; }
		CommandBar Add(object Name, object Position, object MenuBar, object Temporary);
	}

	public interface CommandBar
	{
		string Name { get; }
		bool Visible { get; set; }
		CommandBarControls Controls { get; }
		void Delete();
	}

	public interface CommandBarControls : IEnumerable
	{
		int Count { get; }
		CommandBarControl this[object Index] { get; }
		CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary);
	}

	public interface CommandBarControl
	{
		string Caption { get; set; }
		bool Visible { get; set; }
		bool Enabled { get; set; }
		bool BeginGroup { get; set; }
		string Tag { get; set; }
		string TooltipText { get; set; }
		void Delete(object Temporary = null);
		/// <summary>Runs the control as a click of the user does: a button raises Click, a combo box Change.</summary>
		void Execute();
	}

	public interface CommandBarButton : CommandBarControl
	{
		MsoButtonStyle Style { get; set; }
		stdole.IPictureDisp Picture { get; set; }
		event _CommandBarButtonEvents_ClickEventHandler Click;
	}

	public interface CommandBarPopup : CommandBarControl { CommandBarControls Controls { get; } }

	public interface CommandBarComboBox : CommandBarControl
	{
		int ListIndex { get; set; }
		string Text { get; set; }
		void AddItem(string Text, object Index = null);
		event _CommandBarComboBoxEvents_ChangeEventHandler Change;
	}

	/// <summary>The application's command bars; "Worksheet Menu Bar" and the cell menu "Cell" are there from the start.</summary>
	internal class CommandBarsClass : CommandBars
	{
		readonly List<CommandBar> m_Bars = new List<CommandBar>();

		public CommandBarsClass()
		{
			Add("Worksheet Menu Bar", MsoBarPosition.msoBarTop, true, false);
			Add("Cell", MsoBarPosition.msoBarPopup, false, false);
		}

		public CommandBar this[object Index]
		{
			get
			{
				if (Index is string)
				{
					CommandBar bar = m_Bars.Find(b => string.Equals(b.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
					if (bar == null)
						throw new ArgumentException("No command bar '" + Index + "'.");
					return bar;
				}
				return m_Bars[Convert.ToInt32(Index) - 1];
			}
		}

		public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
		{
			CommandBarClass bar = new CommandBarClass(this, Name as string ?? "Custom " + (m_Bars.Count + 1));
			m_Bars.Add(bar);
			return bar;
		}

		internal void Remove(CommandBar bar) { m_Bars.Remove(bar); }

		public IEnumerator GetEnumerator() { return m_Bars.GetEnumerator(); }
	}

	internal class CommandBarClass : CommandBar
	{
		readonly CommandBarsClass m_Owner;
		internal CommandBarClass(CommandBarsClass owner, string name) { m_Owner = owner; Name = name; Controls = new CommandBarControlsClass(); }
		public string Name { get; private set; }
		public bool Visible { get; set; }
		public CommandBarControls Controls { get; private set; }
		public void Delete() { m_Owner.Remove(this); }
	}

	internal class CommandBarControlsClass : CommandBarControls
	{
		readonly List<CommandBarControl> m_Controls = new List<CommandBarControl>();

		public int Count { get { return m_Controls.Count; } }

		public CommandBarControl this[object Index]
		{
			get { return Index is string ? m_Controls.Find(c => c.Caption == (string)Index) : m_Controls[Convert.ToInt32(Index) - 1]; }
		}

		public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
		{
			MsoControlType type = Type is MsoControlType || Type is int ? (MsoControlType)Convert.ToInt32(Type) : MsoControlType.msoControlButton;
			CommandBarControlClass control = type == MsoControlType.msoControlPopup ? new CommandBarPopupClass()
				: type == MsoControlType.msoControlButton ? (CommandBarControlClass)new CommandBarButtonClass() : new CommandBarComboBoxClass();
			control.Owner = this;
			int before = Before is int ? (int)Before - 1 : m_Controls.Count;
			m_Controls.Insert(Math.Max(0, Math.Min(before, m_Controls.Count)), control);
			return control;
		}

		internal void Remove(CommandBarControl control) { m_Controls.Remove(control); }

		public IEnumerator GetEnumerator() { return m_Controls.GetEnumerator(); }
	}

	internal abstract class CommandBarControlClass : CommandBarControl
	{
		internal CommandBarControlsClass Owner;
		public string Caption { get; set; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public bool BeginGroup { get; set; }
		public string Tag { get; set; }
		public string TooltipText { get; set; }
		public void Delete(object Temporary = null) { Owner.Remove(this); }
		public abstract void Execute();
	}

	internal class CommandBarButtonClass : CommandBarControlClass, CommandBarButton
	{
		public MsoButtonStyle Style { get; set; }
		public stdole.IPictureDisp Picture { get; set; }
		public event _CommandBarButtonEvents_ClickEventHandler Click;

		public override void Execute()
		{
			bool cancel = false;
			if (Enabled && Click != null)
				Click(this, ref cancel);
		}
	}

	internal class CommandBarPopupClass : CommandBarControlClass, CommandBarPopup
	{
		readonly CommandBarControlsClass m_Controls = new CommandBarControlsClass();
		public CommandBarControls Controls { get { return m_Controls; } }
		public override void Execute() { }
	}

	internal class CommandBarComboBoxClass : CommandBarControlClass, CommandBarComboBox
	{
		readonly List<string> m_Items = new List<string>();
		string m_Text = "";
		public event _CommandBarComboBoxEvents_ChangeEventHandler Change;

		public void AddItem(string Text, object Index = null)
		{
			m_Items.Insert(Index is int ? (int)Index - 1 : m_Items.Count, Text);
		}

		/// <summary>1-based position of the shown item in the list, 0 when the text is none of them.</summary>
		public int ListIndex
		{
			get { return m_Items.IndexOf(m_Text) + 1; }
			set { m_Text = value >= 1 && value <= m_Items.Count ? m_Items[value - 1] : ""; }
		}

		public string Text { get { return m_Text; } set { m_Text = value ?? ""; } }

		public override void Execute()
		{
			if (Enabled && Change != null)
				Change(this);
		}
	}
}

namespace Extensibility
{
	public enum ext_ConnectMode { ext_cm_AfterStartup = 0, ext_cm_Startup = 1 }
	public enum ext_DisconnectMode { ext_dm_HostShutdown = 0, ext_dm_UserClosed = 1 }

	public interface IDTExtensibility2
	{
		void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom);
		void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom);
		void OnAddInsUpdate(ref Array custom);
		void OnStartupComplete(ref Array custom);
		void OnBeginShutdown(ref Array custom);
	}
}

namespace stdole
{
	/// <summary>An OLE picture, as command bar buttons take their icon.</summary>
	public interface IPictureDisp { }
}
