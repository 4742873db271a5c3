using System.Windows.Controls;

namespace dorvaVo.WPF {
  /// <summary>
  /// The library's WPF drawing surface: a canvas with the drawing position of classic Visual
  /// Basic's graphics methods.
  /// </summary>
  public class GraphicsPanel : Canvas {
    public GraphicsPanel(bool autoRedraw) {
      AutoRedraw = autoRedraw;
    }

    public bool AutoRedraw { get; private set; }

    public double CurrentX { get; set; }

    public double CurrentY { get; set; }
  }
}
