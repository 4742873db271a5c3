/*
 * Five delegate types, each taking the sender and an event object. Their names match the base
 * recordset's five change hooks, where a provider's recordset raises its events.
 */
namespace dorvaVo.DataLib.SqlClient
{
  public delegate void WillChangeFieldEventHandler(object sender, WillChangeFieldEvent e);
  public delegate void FieldChangeCompleteEventHandler(object sender, FieldChangeCompleteEvent e);
  public delegate void WillChangeRecordEventHandler(object sender, WillChangeRecordEvent e);
  public delegate void RecordChangeCompleteEventHandler(object sender, RecordChangeCompleteEvent e);
  public delegate void RecordsetChangeCompleteEventHandler(object sender, RecordsetChangeCompleteEvent e);
}
