/*
 * Loads a COM type library from a file without registering it, and reads its name and GUID through
 * managed wrappers. TLIApplication.TypeLibInfoFromFile calls oleaut32's LoadTypeLibEx and wraps
 * the returned ITypeLib in a TypeLibInfo. That object's properties query the library through
 * Marshal on every read rather than caching results.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace dorvaVo.TLI
{
    public class TypeLibInfo
    {
        private ITypeLib typeLib = null;
        
        public TypeLibInfo(ITypeLib typeLib)
        {
            this.typeLib = typeLib;
        }

        public string Name
        {
           get
           {
              return Marshal.GetTypeLibName(typeLib);
           }
        }
        
        public string GUID
        {
           get
           {
              // Guid.ToString() gives the hyphenated form without braces, so this uppercases it
              // and adds the braces.
              return "{" + Marshal.GetTypeLibGuid(typeLib).ToString().ToUpper() + "}";
           }
        }
    }
    
    public class TLIApplication
    {        
        public TypeLibInfo TypeLibInfoFromFile(string FileName)
        {
           // REGKIND_NONE loads the library without writing registry entries.
           return new TypeLibInfo(NativeMethods.LoadTypeLibEx(FileName, REGKIND.REGKIND_NONE));
        }
    }

    internal class NativeMethods
    {
       /// <summary>
       /// With PreserveSig false, a failing HRESULT is thrown as an exception, and the ITypeLib
       /// comes back as the return value.
       /// </summary>
       [DllImport("oleaut32.dll", CharSet = CharSet.Unicode, PreserveSig = false)]
       internal static extern ITypeLib LoadTypeLibEx(
       string szFile, REGKIND regkind);
    }

    internal enum REGKIND
    {
       REGKIND_DEFAULT = 0,
       REGKIND_REGISTER = 1,
       REGKIND_NONE = 2
    }
    
    public enum TliErrors
    {
        /// <summary>
        /// The unchecked casts let these values, whose high bit is set, fit the enum's int base
        /// type as negative numbers.
        /// </summary>
        tliErrNoCurrentTypelib = unchecked((int)0x80040201),
        tliErrCantLoadLibrary = unchecked((int)0x80029C4A),
        tliErrTypeLibNotRegistered = unchecked((int)0x80040203),
        tliErrSearchResultsChanged = unchecked((int)0x80040204),
        tliErrNotApplicable = unchecked((int)0x80040205),
        tliErrIncompatibleData = unchecked((int)0x80040206),
        tliErrIncompatibleSearchType = unchecked((int)0x80040207),
        tliErrIncompatibleTypeKind = unchecked((int)0x80040208),
        tliErrInaccessibleImportLib = unchecked((int)0x80040209),
        tliErrNoDefaultValue = unchecked((int)0x8004020A),
        tliErrDataNotAvailable = unchecked((int)0x8004020B),
        tliErrNotAnEntryPoint = unchecked((int)0x8004020C),
        tliErrStopFiltering = unchecked((int)0x8004020D),
        tliErrArrayBoundsNotAvailable = unchecked((int)0x8004020E),
        tliErrSearchResultsNotSorted = unchecked((int)0x8004020F),
        tliErrTypeNotArray = unchecked((int)0x80040210),
    }
}
