/*
 * Numbers two border styles, none as 0 and a fixed single line as 1.
 */
namespace dorvaVo.GUI.Controls
{
    public static class Enums
    {
        public enum BorderStyleEnum
        {
            beNone = 0,
            beFixedSingle = 1
        }
    }
}
