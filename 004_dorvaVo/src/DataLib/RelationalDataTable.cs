using System.Collections.Generic;
using System.Data;

namespace dorvaVo.DataLib
{
  /// <summary>
  /// A copy of a view's rows (ChildTable) beside the table they came from (ParentTable).
  /// </summary>
  public class RelationalDataTable
  {
    public DataTable ParentTable { get; set; }
    public DataTable ChildTable { get; set; }
    public List<RelationalDataRow> Rows { get; } = new List<RelationalDataRow>();
  }

  /// <summary>
  /// A copied row and the source row it was copied from.
  /// </summary>
  public class RelationalDataRow
  {
    public DataRow Parent { get; set; }
    public DataRow Child { get; set; }
  }
}
