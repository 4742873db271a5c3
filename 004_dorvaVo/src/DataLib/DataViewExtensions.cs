/*
 * Copies the rows a DataView exposes, in view order, into a renamed clone of its table, and pairs
 * each copy with its source row in a RelationalDataTable.
 */
using System.Data;

namespace dorvaVo.DataLib
{
  public static class DataViewExtensions
  {
    public static RelationalDataTable ToRelationalTable(this DataView dataView, string tableName)
    {
      RelationalDataTable rdt = new RelationalDataTable();

      DataTable newTable = dataView.Table.Clone();

      rdt.ParentTable = dataView.Table;
      rdt.ChildTable = newTable;

      newTable.TableName = tableName;

      foreach (DataRowView rowView in dataView)
      {
        newTable.ImportRow(rowView.Row);

        RelationalDataRow rdr = new RelationalDataRow();
        // ImportRow appends, so the last row is the one just copied.
        rdr.Child = newTable.Rows[newTable.Rows.Count - 1];
        rdr.Parent = rowView.Row;

        rdt.Rows.Add(rdr);
      }
      return rdt;
    }
  }
}
