using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.ElteRo;

namespace C1.Win.ElteRo.Example
{
	using C1Report = C1.Win.C1Report.C1Report;
	using SectionTypeEnum = C1.Win.C1Report.SectionTypeEnum;

	/// <summary>
	/// A form with an ElteRo docked in it, showing a report with one group.
	/// </summary>
	internal class Program : Form
	{
		private ElteRo _designer;

		private Program()
		{
			C1Report report = new C1Report();
			report.Groups.Add("Customer", "Country");
			report.Sections[SectionTypeEnum.Header].Height = 720;
			report.Sections[SectionTypeEnum.PageHeader].Height = 360;
			report.Sections[5].Height = 360;
			report.Sections[SectionTypeEnum.Detail].Height = 1440;
			report.Sections[6].Height = 360;
			report.Sections[SectionTypeEnum.PageFooter].Height = 360;

			Text = "ElteRo example";
			Size = new Size(900, 700);
			_designer = new ElteRo();
			_designer.Dock = DockStyle.Fill;
			_designer.Report = report;
			Controls.Add(_designer);

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Top;
			buttons.AutoSize = true;
			buttons.Controls.Add(MakeButton("Taller Detail", new EventHandler(OnTaller)));
			buttons.Controls.Add(MakeButton("Undo", new EventHandler(OnUndo)));
			buttons.Controls.Add(MakeButton("Redo", new EventHandler(OnRedo)));
			Controls.Add(buttons);
		}

		private static Button MakeButton(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.AutoSize = true;
			button.Click += click;
			return button;
		}
		private void OnTaller(object sender, EventArgs e)
		{
			_designer.UndoStack.SaveState();
			_designer.Report.Sections[SectionTypeEnum.Detail].Height += 1440;
			_designer.Refresh();
		}
		private void OnUndo(object sender, EventArgs e)
		{
			_designer.UndoStack.Undo();
		}
		private void OnRedo(object sender, EventArgs e)
		{
			_designer.UndoStack.Redo();
		}

		[STAThread]
		private static void Main()
		{
			Application.Run(new Program());
		}
	}
}
