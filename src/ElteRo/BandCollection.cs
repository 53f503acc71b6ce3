/*
 * Builds the designer's vertical list of report bands and their screen rectangles. Rebuild walks
 * the report's sections in print order and wraps each one in a ReportBand. It then stacks a
 * fixed-height strip (TopBounds) and a body (BodyBounds) for every band, starting below and to the
 * right of the rulers. ReportBand supplies each body height and, for group bands, a caption.
 */
using C1.Win.ElteRo.Util;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using C1.Win.C1Report;
using System.Collections;

namespace C1.Win.ElteRo
{
	using C1Report = C1.Win.C1Report.C1Report;

	#region ** BandCollection / ReportBand

	/// <summary>
	/// Pairs a section with its group, which is null for non-group sections; Rebuild fills the two
	/// rectangles.
	/// </summary>
	internal class ReportBand
	{
		internal Section ReportSection;
		internal Group ReportGroup;
		internal Rectangle BodyBounds, TopBounds;

		internal ReportBand(Section s, Group g)
		{
			ReportSection = s; ReportGroup = g;
		}
		internal ReportBand(Section s)
		{
			ReportSection = s;
		}

		internal int LayoutHeight
		{
			get
			{
				double height = ReportSection.Height;

				// adjust for label spacing in label layout
				Layout layout = ReportSection.ParentReport.Layout;
				// In label layout the vertical gap between labels is subtracted, so a section
				// height of 1500 with LabelSpacingY 300 lays out as 1200; the result is truncated
				// to int before Rebuild converts it to pixels.
				if (layout.ColumnLayout == ColumnLayoutEnum.Labels && layout.LabelSpacingY > 0.0)
				{
					height -= layout.LabelSpacingY;
				}

				return (int)height;
			}
		}
		internal string Caption
		{
			get
			{
				// Non-group bands have an empty caption; group bands read as "Name (GroupBy)".
				if (ReportGroup == null) return string.Empty;
				return string.Format("{0} ({1})", ReportGroup.Name, ReportGroup.GroupBy);
			}
		}
	}
	internal class BandCollection : IEnumerable
	{
		private ElteRo _owner;
		private ArrayList _bands;
		internal BandCollection(ElteRo owner)
		{
			_owner = owner;
			_bands = new ArrayList();
		}
		internal ReportBand this[int index]
		{
			get { return (ReportBand)_bands[index]; }
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return _bands.GetEnumerator();
		}
		internal int Count
		{
			get { return _bands.Count; }
		}
		internal void Rebuild()
		{
			// clear collection
			_bands.Clear();

			// make sure the report is O.K.
			C1Report report = _owner.CB;
			// The list is cleared first, so with no report it stays empty, and CF and CE keep
			// their earlier values.
			if (report == null) return;
			SectionCollection sections = report.Sections;
			GroupCollection groups = report.Groups;
			bool labels = _owner.F1;

			// add sections to the list
			if (!labels)
			{
				_bands.Add(new ReportBand(sections[SectionTypeEnum.Header]));
				_bands.Add(new ReportBand(sections[SectionTypeEnum.PageHeader]));
				// Group headers take section indexes 5, 7, 9 and onward, outermost group first.
				for (int i = 0; i < groups.Count; i++)
				{
					int index = 5 + i * 2;
					_bands.Add(new ReportBand(sections[index], groups[i]));
				}
			}
			// In label layout Detail is the only band.
			_bands.Add(new ReportBand(sections[SectionTypeEnum.Detail]));
			if (!labels)
			{
				// Footers at 6, 8, 10 are added in reverse order, so two groups give 5, 7, Detail,
				// 8, 6, which nests the inner group inside the outer one.
				for (int i = groups.Count - 1; i >= 0; i--)
				{
					int index = 6 + i * 2;
					_bands.Add(new ReportBand(sections[index], groups[i]));
				}
				_bands.Add(new ReportBand(sections[SectionTypeEnum.PageFooter]));
				_bands.Add(new ReportBand(sections[SectionTypeEnum.Footer]));
			}

			// get ruler visibility
			ShowRulerFlags visible = _owner.Ruler.Visible;

			// calculate ruler bounds
			_owner.CF = (visible & ShowRulerFlags.Horizontal) != 0 ? _owner.ToPixelsY(280.0) : 0;
			// Each ruler gets the same 280.0-unit thickness converted to pixels, or 0 when its
			// flag is off; the Ruler paint methods return at once on 0.
			_owner.CE = (visible & ShowRulerFlags.Vertical) != 0 ? _owner.ToPixelsX(280.0) : 0;

			// calculate sections' rectangle
			double reportWidth = report.Layout.Width;
			if (labels) reportWidth -= report.Layout.LabelSpacingX; //exclude gap in the middle of report page, when it is in 2 columns layout
			Rectangle rcSection = new Rectangle(0, 0, _owner.ToPixelsX(reportWidth), 0);
			rcSection.Offset(_owner.CE, _owner.CF);
			int sectionSpace = _owner.ToPixelsY(280.0);
			// Each pass moves the rectangle down, first by a sectionSpace strip for TopBounds and
			// then by the band's body, so bands never overlap and the first strip begins at y =
			// CF.
			foreach (ReportBand section in _bands)
			{
				rcSection.Y = rcSection.Bottom;
				rcSection.Height = sectionSpace;
				section.TopBounds = rcSection;
				rcSection.Y = rcSection.Bottom;
				rcSection.Height = _owner.ToPixelsY(section.LayoutHeight);
				section.BodyBounds = rcSection;
			}

			// done
		}
	}

	#endregion
}
