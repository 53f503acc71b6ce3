using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace C1.Win.ElteRo.Tests
{
	using C1Report = C1.Win.C1Report.C1Report;
	using ColumnLayoutEnum = C1.Win.C1Report.ColumnLayoutEnum;
	using SectionTypeEnum = C1.Win.C1Report.SectionTypeEnum;

	public class ElteRoTests
	{
		//----------------------------------------------------------
		#region ** helpers

		// an ElteRo as a caller sets it up, in English units so ruler positions are known
		private class TestDesigner : ElteRo
		{
			internal TestDesigner(C1Report report)
			{
				Size = new Size(900, 700);
				Grid.Units = GridUnitsEnum.English;
				Report = report;
				Ruler.BackColor = Color.Yellow;
				Ruler.BackColorEmpty = Color.Blue;
				Ruler.Highlight = Color.Red;
			}
			internal void Mouse(int x, int y, bool down)
			{
				MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
				if (down) OnMouseDown(e); else OnMouseMove(e);
			}
			internal void Release()
			{
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			}
			internal int Pixel(int x, int y)
			{
				using (Bitmap bmp = new Bitmap(Width, Height))
				{
					DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
					return bmp.GetPixel(x, y).ToArgb();
				}
			}
		}
		private static C1Report TwoGroups()
		{
			C1Report report = new C1Report();
			report.Groups.Add("G1", "Country");
			report.Groups.Add("G2", "City");
			for (int i = 0; i < report.Sections.Count; i++)
			{
				report.Sections[i].Height = 360 * (i + 1);
			}
			return report;
		}
		private static double DetailHeight(ElteRo designer)
		{
			return designer.Report.Sections[SectionTypeEnum.Detail].Height;
		}

		#endregion

		//----------------------------------------------------------
		#region ** band layout

		[Fact]
		public void BandsStackInReportOrder()
		{
			C1Report report = TwoGroups();
			TestDesigner designer = new TestDesigner(report);
			int[] sections = { 1, 3, 5, 7, 0, 8, 6, 4, 2 };
			Assert.Equal(sections.Length, designer.Bands.Count);
			int top = designer.CF;
			for (int i = 0; i < sections.Length; i++)
			{
				ReportBand band = designer.Bands[i];
				Assert.Same(report.Sections[sections[i]], band.ReportSection);
				Assert.Equal(new Point(designer.CE, top), band.TopBounds.Location);
				Assert.Equal(band.TopBounds.Bottom, band.BodyBounds.Top);
				Assert.Equal(designer.ToPixelsY(band.ReportSection.Height), band.BodyBounds.Height);
				top = band.BodyBounds.Bottom;
			}
			Assert.Equal("G1 (Country)", designer.Bands[2].Caption);
			Assert.Equal("G1 (Country)", designer.Bands[6].Caption);
			Assert.Equal(string.Empty, designer.Bands[4].Caption);
		}

		[Fact]
		public void LabelLayoutShowsDetailLessSpacing()
		{
			C1Report report = TwoGroups();
			report.Layout.ColumnLayout = ColumnLayoutEnum.Labels;
			report.Layout.LabelSpacingX = 1440;
			report.Layout.LabelSpacingY = 720;
			report.Sections[SectionTypeEnum.Detail].Height = 2880;
			TestDesigner designer = new TestDesigner(report);
			Assert.Equal(1, designer.Bands.Count);
			Assert.Same(report.Sections[SectionTypeEnum.Detail], designer.Bands[0].ReportSection);
			Assert.Equal(designer.ToPixelsY(2880 - 720), designer.Bands[0].BodyBounds.Height);
			Assert.Equal(designer.ToPixelsX(report.Layout.Width - 1440), designer.Bands[0].BodyBounds.Width);
		}

		#endregion

		//----------------------------------------------------------
		#region ** rulers

		[Fact]
		public void RulersPaintPageAndBeyond()
		{
			TestDesigner designer = new TestDesigner(TwoGroups());
			int page = designer.CE + designer.ToPixelsX(12240 - 2 * 1440);
			int yellow = Color.Yellow.ToArgb();
			Assert.Equal(yellow, designer.Pixel(designer.CE + 40, 6));
			Assert.Equal(Color.Blue.ToArgb(), designer.Pixel(page + 40, 6));
			Assert.Equal(yellow, designer.Pixel(6, designer.Bands[0].BodyBounds.Top + 4));

			// hidden rulers: the bands move to the top left and no ruler is painted
			designer.Ruler.Visible = ShowRulerFlags.None;
			Assert.Equal(Point.Empty, designer.Bands[0].TopBounds.Location);
			Assert.NotEqual(yellow, designer.Pixel(40, 6));
			Assert.NotEqual(yellow, designer.Pixel(6, designer.Bands[0].BodyBounds.Top + 4));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void RulerDragHighlightsSweptRange(bool allowSelection)
		{
			TestDesigner designer = new TestDesigner(TwoGroups());
			designer.Ruler.AllowSelection = allowSelection;
			designer.Mouse(100, 6, true);
			designer.Mouse(200, 6, false);
			int swept = allowSelection ? Color.Red.ToArgb() : Color.Yellow.ToArgb();
			Assert.Equal(swept, designer.Pixel(140, 6));
			Assert.Equal(Color.Yellow.ToArgb(), designer.Pixel(240, 6));

			// release ends the selection
			designer.Release();
			Assert.Equal(Color.Yellow.ToArgb(), designer.Pixel(140, 6));
		}

		[Theory]
		[InlineData(GridUnitsEnum.English, 1440.0, 8)]
		[InlineData(GridUnitsEnum.Metric, 1440.0 / 2.54, 2)]
		public void GridNumbersEachUnit(GridUnitsEnum units, double unitTwips, int ticksPerUnit)
		{
			ElteRo designer = new ElteRo();
			designer.Grid.Units = units;
			Assert.Equal(ticksPerUnit, designer.Grid.AU);
			// each tick is rounded to whole pixels, so a unit is off by half a pixel a tick at most
			Assert.InRange(designer.Grid.AT.X * ticksPerUnit - designer.ToPixelsX(unitTwips), -ticksPerUnit / 2, ticksPerUnit / 2);
		}

		#endregion

		//----------------------------------------------------------
		#region ** undo stack

		[Fact]
		public void UndoRedoRestoresReportAndBands()
		{
			TestDesigner designer = new TestDesigner(TwoGroups());
			UndoStack undo = designer.UndoStack;
			Assert.False(undo.CanUndo);
			undo.SaveState();
			designer.Report.Sections[SectionTypeEnum.Detail].Height = 5000;
			designer.Refresh();

			Assert.True(undo.Undo());
			Assert.Equal(360, DetailHeight(designer));
			Assert.Equal(designer.ToPixelsY(360), designer.Bands[4].BodyBounds.Height);
			Assert.True(undo.Redo());
			Assert.Equal(5000, DetailHeight(designer));
			Assert.Equal(designer.ToPixelsY(5000), designer.Bands[4].BodyBounds.Height);

			// a new state saved after an undo drops the redo levels
			undo.Undo();
			undo.SaveState();
			Assert.False(undo.CanRedo);
		}

		[Fact]
		public void UndoKeepsTwelveLevels()
		{
			TestDesigner designer = new TestDesigner(TwoGroups());
			for (int i = 1; i <= 13; i++)
			{
				designer.UndoStack.SaveState();
				designer.Report.Sections[SectionTypeEnum.Detail].Height = i * 100;
			}
			Assert.True(designer.UndoStack.Undo());
			Assert.Equal(1200, DetailHeight(designer));
			while (designer.UndoStack.Undo()) { }
			Assert.Equal(200, DetailHeight(designer));
		}

		[Fact]
		public void UndoIdleWhenDisabledOrWithoutReport()
		{
			Assert.False(new ElteRo().UndoStack.SaveState());
			TestDesigner designer = new TestDesigner(TwoGroups());
			designer.UndoStack.SaveState();
			designer.UndoStack.Enabled = false;
			Assert.False(designer.UndoStack.SaveState());
			designer.UndoStack.Enabled = true;
			Assert.False(designer.UndoStack.CanUndo);
		}

		#endregion

		//----------------------------------------------------------
		#region ** design time

		[Fact]
		public void DesignerOffersAboutVerb()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				IComponent control = host.CreateComponent(typeof(ElteRo));
				bool found = false;
				foreach (DesignerVerb verb in host.GetDesigner(control).Verbs)
				{
					found |= verb.Text == "About ElteRo...";
				}
				Assert.True(found);
			}
		}

		#endregion
	}
}
