// Stand-in for the maker's report object model (C1.Win.C1Report), which no registry serves: a
// working copy of the members that ElteRo calls. Sizes are in twips (1440 to the inch).
using System.Collections;
using System.Drawing;

namespace C1.Win.C1Report
{
	#region ** enums

	public enum SectionTypeEnum
	{
		Detail, Header, Footer, PageHeader, PageFooter
	}
	public enum ColumnLayoutEnum
	{
		Down, Labels
	}

	#endregion

	//----------------------------------------------------------
	#region ** C1Report

	public class C1Report
	{
		private SectionCollection _sections;
		private GroupCollection _groups;
		private Layout _layout;

		public C1Report()
		{
			_sections = new SectionCollection();
			_groups = new GroupCollection(this);
			_layout = new Layout();
			for (SectionTypeEnum type = SectionTypeEnum.Detail; type <= SectionTypeEnum.PageFooter; type++)
			{
				_sections.Add(new Section(this, type.ToString()));
			}
		}

		public SectionCollection Sections
		{
			get { return _sections; }
		}
		public GroupCollection Groups
		{
			get { return _groups; }
		}
		public Layout Layout
		{
			get { return _layout; }
		}

		/// <summary>
		/// Makes this report a deep copy of another: no later change to one shows in the other.
		/// </summary>
		public void CopyFrom(C1Report report)
		{
			_layout = report._layout.Clone();
			_groups = new GroupCollection(this);
			for (int i = 0; i < report._groups.Count; i++)
			{
				_groups.AddGroup(new Group(report._groups[i].Name, report._groups[i].GroupBy));
			}
			_sections = new SectionCollection();
			for (int i = 0; i < report._sections.Count; i++)
			{
				Section section = new Section(this, report._sections[i].Name);
				section.Height = report._sections[i].Height;
				_sections.Add(section);
			}
		}
	}

	#endregion

	//----------------------------------------------------------
	#region ** Section / SectionCollection

	public class Section
	{
		private C1Report _report;

		internal Section(C1Report report, string name)
		{
			_report = report;
			Name = name;
		}

		public string Name { get; set; }
		public double Height { get; set; }
		public C1Report ParentReport
		{
			get { return _report; }
		}
	}
	public class SectionCollection
	{
		private ArrayList _list = new ArrayList();

		internal void Add(Section section)
		{
			_list.Add(section);
		}
		public int Count
		{
			get { return _list.Count; }
		}
		public Section this[int index]
		{
			get { return (Section)_list[index]; }
		}
		public Section this[SectionTypeEnum type]
		{
			get { return this[(int)type]; }
		}
	}

	#endregion

	//----------------------------------------------------------
	#region ** Group / GroupCollection

	public class Group
	{
		internal Group(string name, string groupBy)
		{
			Name = name;
			GroupBy = groupBy;
		}

		public string Name { get; set; }
		public string GroupBy { get; set; }
	}
	public class GroupCollection
	{
		private C1Report _report;
		private ArrayList _list = new ArrayList();

		internal GroupCollection(C1Report report)
		{
			_report = report;
		}
		internal void AddGroup(Group group)
		{
			_list.Add(group);
		}

		public int Count
		{
			get { return _list.Count; }
		}
		public Group this[int index]
		{
			get { return (Group)_list[index]; }
		}

		/// <summary>
		/// Adds a group with its header and footer sections, which follow the sections already there.
		/// </summary>
		public Group Add(string name, string groupBy)
		{
			Group group = new Group(name, groupBy);
			AddGroup(group);
			_report.Sections.Add(new Section(_report, name + " Header"));
			_report.Sections.Add(new Section(_report, name + " Footer"));
			return group;
		}
	}

	#endregion

	//----------------------------------------------------------
	#region ** Layout

	public class Layout
	{
		internal Layout()
		{
			PageSize = new Size(12240, 15840);
			MarginLeft = MarginRight = 1440;
			Width = PageSize.Width - MarginLeft - MarginRight;
		}

		public double Width { get; set; }
		public Size PageSize { get; set; }
		public double MarginLeft { get; set; }
		public double MarginRight { get; set; }
		public ColumnLayoutEnum ColumnLayout { get; set; }
		public double LabelSpacingX { get; set; }
		public double LabelSpacingY { get; set; }

		internal Layout Clone()
		{
			return (Layout)MemberwiseClone();
		}
	}

	#endregion
}
