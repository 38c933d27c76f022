// Stand-in for Office's command bars (Microsoft.Office.Core): the menu bars and right-click menus
// that Excel draws and an add-in fills. It keeps the controls in memory; the host that draws them
// (the example in example/) reads them and clicks a control through Execute. See README.md.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
	public enum MsoControlType
	{
		msoControlButton = 1,
		msoControlPopup = 10
	}

	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

	public class CommandBars
	{
		private readonly List<CommandBar> bars = new List<CommandBar>();

		public CommandBars(params string[] names)
		{
			foreach (string name in names)
				bars.Add(new CommandBar(name));
		}

		// As in Office, a name that no bar has is an error.
		public CommandBar this[object index]
		{
			get { return bars.Find(b => b.Name == (string) index) ?? throw new System.ArgumentException("No command bar " + index); }
		}
	}

	public class CommandBar
	{
		public CommandBar(string name)
		{
			Name = name;
			Controls = new CommandBarControls();
		}

		public string Name { get; }
		public CommandBarControls Controls { get; }
	}

	public class CommandBarControls : IEnumerable
	{
		internal readonly List<CommandBarControl> items = new List<CommandBarControl>();

		public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
		{
			CommandBarControl control;
			if ((MsoControlType) Type == MsoControlType.msoControlPopup)
				control = new CommandBarPopup();
			else
				control = new CommandBarButton();
			control.parent = this;
			items.Add(control);
			return control;
		}

		public int Count
		{
			get { return items.Count; }
		}

		// 1-based, as in Office.
		public CommandBarControl this[object index]
		{
			get { return items[(int) index - 1]; }
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public class CommandBarControl
	{
		internal CommandBarControls parent;

		public string Caption { get; set; } = "";
		public string Tag { get; set; } = "";
		public string OnAction { get; set; } = "";
		public bool BeginGroup { get; set; }
		public bool Enabled { get; set; } = true;

		public void Delete(object Temporary)
		{
			parent.items.Remove(this);
		}

		// What the host does when the user clicks the control.
		public virtual void Execute()
		{
		}
	}

	public class CommandBarPopup : CommandBarControl
	{
		public CommandBarControls Controls { get; } = new CommandBarControls();
	}

	public class CommandBarButton : CommandBarControl
	{
		public event _CommandBarButtonEvents_ClickEventHandler Click;

		public override void Execute()
		{
			bool cancel = false;
			if (Enabled && Click != null)
				Click(this, ref cancel);
		}
	}
}
