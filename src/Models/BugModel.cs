/*
 * Defines the models: BugModel has a nullable flag and a list of InnerBugModel rows, and
 * NormalModel holds a long id.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace KendoDropdownBooleanBug.Models
{
	public class InnerBugModel
	{
		public int Id { get; set; }
		public bool? HasCell2 { get; set; }
		public string Name2 { get; set; }
	}

	public class BugModel
	{
		public bool? HasCell { get; set; }
        public List<InnerBugModel> NameList { get; set; }


    }

	public class NormalModel
	{
		public long NameId { get; set; }
	}
}
