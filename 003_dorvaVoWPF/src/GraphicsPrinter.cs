/*
 * Turns drawing done on one shared panel into printed pages. The static Printer instance is sized
 * to the printable area and drawn on. NewPage moves everything drawn so far onto a new page-sized
 * panel. EndDoc flushes the remainder and prints the collected panels through PanelPaginator, one
 * panel per page. Preview shows given visuals as a fixed document in a window built from inline
 * XAML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.IO;
using System.Xml;

namespace dorvaVo.WPF {
  public class GraphicsPrinter : GraphicsPanel {
    static GraphicsPrinter _printer;
    private List<FontFamily> _fonts;
    private int _page = 1;
    private int _orientation = 1;
    private List<GraphicsPanel> _pages = new List<GraphicsPanel>();
    internal GraphicsPrinter() : base(true) {
      _fonts = new List<FontFamily>(System.Windows.Media.Fonts.SystemFontFamilies);
    }
    /// <summary>
    /// Runs once, before Printer is first used, so the shared drawing surface already has the
    /// printable width and height of a default print dialog.
    /// </summary>
    static GraphicsPrinter() {
      _printer = new GraphicsPrinter();
      PrintDialog diag = new PrintDialog();
      _printer.Width = diag.PrintableAreaWidth;
      _printer.Height = diag.PrintableAreaHeight;
    }
    public static GraphicsPrinter Printer { get { return _printer; } }
    public int FontCount { get { return _fonts.Count; } }
    public List<FontFamily> Fonts { get { return _fonts; } }
    public short Orientation {
      get { return (short)_orientation; }
      set { _orientation = value; }
    }
    public int Page { get { return _page; } }
    private PrintDialog getDiag() {
      return new PrintDialog();
    }
    public void NewPage() {
      // Drawing on the next page starts again at the top-left corner.
      CurrentX = CurrentY = 0;
      GraphicsPanel g = new GraphicsPanel(true);
      _pages.Add(g);
      PrintDialog diag = getDiag();
      g.Width = diag.PrintableAreaWidth;
      g.Height = diag.PrintableAreaHeight;
      // Children are copied out first because the collection cannot change while it is being
      // enumerated. Clearing it also detaches each element, since an element can belong to only
      // one parent before it is added to g.
      List<UIElement> elements = new List<UIElement>();
      foreach (UIElement e in Children) elements.Add(e);
      Children.Clear();
      foreach (UIElement e in elements) {
        g.Children.Add(e);
      }
      // Arranging at the printable size lays the page out so it renders when printed, even though
      // it is never shown on screen.
      g.Arrange(new Rect(0, 0, diag.PrintableAreaWidth, diag.PrintableAreaHeight));
      // Page counts from 1, so after the first NewPage it reads 2, the page now being drawn.
      _page++;
    }
    /// <summary>
    /// The final NewPage flushes whatever is still drawn as the last page, when anything is; afterwards
    /// the page list and count are reset so the next document starts at page 1.
    /// </summary>
    public void EndDoc() {
      if (Children.Count > 0) NewPage();
      PanelPaginator paginator = new PanelPaginator(_pages);
      PrintDialog diag = getDiag();
      diag.PrintDocument(paginator, "WPF Document");
      _pages.Clear();
      _page = 1;
    }
    /// <summary>
    /// Wraps each visual in its own FixedPage, so three visuals give a three-page document.
    /// </summary>
    internal FixedDocument GetDocument(IEnumerable<Visual> visuals) {
      FixedDocument result = new FixedDocument();
      foreach (Visual v in visuals) {
        PageContent content = new PageContent();
        FixedPage fp = new FixedPage();
        fp.Children.Add(v as UIElement);
        content.Child = fp;
        result.Pages.Add(content);
      }
      return result;
    }

    internal void Preview(string title, IEnumerable<Visual> visuals) {
      string xaml = @"<Window
                xmlns                 ='http://schemas.microsoft.com/netfx/2007/xaml/presentation'
                xmlns:x               ='http://schemas.microsoft.com/winfx/2006/xaml'
                Title                 ='Print Preview - @@TITLE'
                Height                ='800'
                Width                 ='600'
                WindowStartupLocation ='CenterOwner'>
                <DocumentViewer Name='_viewer'/>
                </Window>";
      // The title is XML-escaped before substitution, so a title like A&B becomes A&amp;B and the
      // XAML still parses.
      using (XmlTextReader reader = new XmlTextReader(new StringReader(xaml.Replace("@@TITLE", System.Security.SecurityElement.Escape(title))))) {
        Window window = XamlReader.Load(reader) as Window;
        // The viewer is found by its Name in the loaded window's logical tree.
        DocumentViewer viewer = LogicalTreeHelper.FindLogicalNode(window, "_viewer") as DocumentViewer;
        viewer.Document = GetDocument(visuals);
        window.ShowDialog();
      }
    }
  }

  /// <summary>
  /// Presents a fixed list of visuals as pages, taking the list as it stands when the paginator is
  /// built.
  /// </summary>
  internal class PanelPaginator : DocumentPaginator {
    private List<Visual> visuals = null;

    internal PanelPaginator(params Visual[] pages) {
      visuals = new List<Visual>(pages);
    }
    internal PanelPaginator(IEnumerable<Visual> pages) {
      visuals = new List<Visual>(pages);
    }
    public override DocumentPage GetPage(int pageNumber) {
      // pageNumber is zero-based, so page 0 is the first visual.
      return new DocumentPage(visuals[pageNumber]);
    }

    public override bool IsPageCountValid {
      get { return true; }
    }

    public override int PageCount {
      get { return visuals.Count; }
    }

    public override Size PageSize {
      // Reports the page size as the content bounds of the first page's drawing.
      get { return VisualTreeHelper.GetContentBounds(visuals.First()).Size; }
      // Only GraphicsPanel pages are resized, and other visuals keep their size.
      set {
        foreach (Visual v in visuals) {
          if (v is GraphicsPanel g) {
            g.Width = value.Width;
            g.Height = value.Height;
          }

        }
      }
    }

    public override IDocumentPaginatorSource Source { get { return null; } }
  }
}
