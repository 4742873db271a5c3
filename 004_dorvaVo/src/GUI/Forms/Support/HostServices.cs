using dorvaVo.GUI.Forms.Support;
using dorvaVo.GUI.Forms.Extensions;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Windows.Forms;

namespace dorvaVo.GUI.Forms.Support
{
  /// ***********************
  /// VBHost interface class
  /// ***********************
  ///<summary>
  ///Allows referencing a VB project to find the Visual Basic(VB) host for the project.
  ///</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [HostProtection(SecurityAction.LinkDemand, Resources = HostProtectionResource.SharedState)]
  public sealed class HostServices
  {

    ///<summary>
    ///This class allows referencing a VB project to find the Visual Basic host for the project.
    ///The host is stored once only.
    ///</summary>
    private static IVbHost m_host;

    /// <summary>
    /// Gets or sets the VB host interface for this project.
    /// </summary>
    public static IVbHost VBHost
    {
      get
      {
        return m_host;
      }

      set
      {
        m_host = value;
      }
    }
  }
}
