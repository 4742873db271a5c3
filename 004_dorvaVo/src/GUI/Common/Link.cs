namespace dorvaVo.GUI.Common
{
    /// <summary>
    /// A list item that shows Text and carries Value.
    /// </summary>
    public class Link<T>
    {
        public string Text { get; set; }
        public T Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
