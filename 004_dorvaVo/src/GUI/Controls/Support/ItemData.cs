namespace dorvaVo.GUI.Controls.Support
{
  /// <summary>
  /// Data class for use with ComboBox or ListBox.
  /// </summary>
  /// <remarks>
  /// <para>Normally a ComboBox or ListBox will just take a string argument</para>
  /// <para>for the Item. This inhibits using the Data property, which stores</para>
  /// <para>more descriptive information about the Item.</para>
  /// </remarks>
  public class ItemData
  {
    /// <summary>
    /// An item created with text only carries a Data value of 0.
    /// </summary>
    public ItemData(string ItemString) : this(ItemString, 0)
    {

    }
    public ItemData(string ItemString, int ItemData)
    {
      Data = ItemData;
      Text = ItemString;
    }

    /// <summary>
    /// The data value associated with the item
    /// </summary>
    public int Data { get; set; }

    /// <summary>
    /// The value that the combobox displays
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// Text value of the combobox item
    /// </summary>
    public override string ToString()
    {
      // List controls show the result of ToString, so the item appears as Text.
      return Text;
    }
  }
}
