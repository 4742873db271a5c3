/*
 * Collects many sets of named integer values as enums nested in one static class, so callers write
 * names such as Enums.ColorConstants.vbRed. No member has behaviour; each enum only ties names to
 * numbers. Some sets are plain alternatives, and others are single bits meant to be ORed together,
 * as FontsConstants.cdlCFBoth shows by equalling 0x1 | 0x2. Several enums give two names the same
 * value, so turning such a value back into a name cannot tell which one was meant.
 */
using System;
using System.Windows.Forms;

namespace dorvaVo.GUI
{
    public static class Enums
    {
        /// <summary>
        /// No explicit values, so members count up from 0: vbAlignNone is 0 and vbAlignRight is 4,
        /// and inserting a member shifts every later value.
        /// </summary>
        public enum AlignConstants
        {
            vbAlignNone,
            vbAlignTop,
            vbAlignBottom,
            vbAlignLeft,
            vbAlignRight,
        }


        /// <summary>
        /// Transparent is 0, so default(BackStyleConstants) and an unset field of this type both
        /// mean Transparent.
        /// </summary>
        public enum BackStyleConstants
        {
            Transparent = 0,
            Opaque = 1
        }



        /// <summary>
        /// Values are neither contiguous nor all positive: vbCFLink and vbCFRTF are negative, so a
        /// check such as value &gt; 0 leaves them out.
        /// </summary>
        public enum ClipboardConstants : int
        {
            vbCFLink = -16640,
            vbCFText = 1,
            vbCFBitmap = 2,
            vbCFMetafile = 3,
            vbCFDIB = 8,
            vbCFPalette = 9,
            vbCFEMetafile = 0xe,
            vbCFFiles = 0xf,
            vbCFRTF = -16639
        }

        /// <summary>
        /// Inside Enums this nested name hides System.Windows.Forms.CloseReason, which the using
        /// directive brings in. Members 0 to 6 carry the same names and numbers as that framework
        /// enum, so casting between the two keeps their meaning.
        /// </summary>
        public enum CloseReason
        {

            None = 0,

            WindowsShutDown = 1,

            MdiFormClosing = 2,

            UserClosing = 3,

            TaskManagerClosing = 4,

            FormOwnerClosing = 5,

            ApplicationExitCall = 6,

            /// <summary>
            /// No explicit value, so it takes one more than ApplicationExitCall: 7, a number the
            /// framework enum does not name.
            /// </summary>
            UserClickedX
        }


        /// <summary>
        /// Colours pack one byte per channel, with vbRed in the lowest byte and vbBlue in the
        /// third. vbYellow, 0xffff, is therefore vbRed | vbGreen, and vbWhite sets all three bytes.
        /// </summary>
        public enum ColorConstants
        {
            vbBlack = 0,
            vbRed = 0xff,
            vbGreen = 0xff00,
            vbYellow = 0xffff,
            vbBlue = 0xff0000,
            vbMagenta = 0xff00ff,
            vbCyan = 0xffff00,
            vbWhite = 0xffffff,
            /// <summary>
            /// From here on the top bit is set. 0x80000000 exceeds int.MaxValue, so the cast must
            /// be unchecked, and every system colour is a negative int, below every plain RGB value
            /// above.
            /// </summary>
            vbScrollBars = unchecked((int)0x80000000),
            vbDesktop = unchecked((int)0x80000001),
            vbActiveTitleBar = unchecked((int)0x80000002),
            vbInactiveTitleBar = unchecked((int)0x80000003),
            vbMenuBar = unchecked((int)0x80000004),
            vbWindowBackground = unchecked((int)0x80000005),
            vbWindowFrame = unchecked((int)0x80000006),
            vbMenuText = unchecked((int)0x80000007),
            vbWindowText = unchecked((int)0x80000008),
            vbTitleBarText = unchecked((int)0x80000009),
            vbActiveBorder = unchecked((int)0x8000000a),
            vbInactiveBorder = unchecked((int)0x8000000b),
            vbApplicationWorkspace = unchecked((int)0x8000000c),
            vbHighlight = unchecked((int)0x8000000d),
            vbHighlightText = unchecked((int)0x8000000e),
            vbButtonFace = unchecked((int)0x8000000f),
            vbButtonShadow = unchecked((int)0x80000010),
            vbGrayText = unchecked((int)0x80000011),
            vbButtonText = unchecked((int)0x80000012),
            vbInactiveCaptionText = unchecked((int)0x80000013),
            vb3DHighlight = unchecked((int)0x80000014),
            /// <summary>
            /// vb3DFace and vb3DShadow repeat the values of vbButtonFace and vbButtonShadow, so the
            /// pairs compare equal, and ToString returns only one of each pair's names.
            /// </summary>
            vb3DFace = unchecked((int)0x8000000f),
            vb3DShadow = unchecked((int)0x80000010),
            vb3DDKShadow = unchecked((int)0x80000015),
            vb3DLight = unchecked((int)0x80000016),
            vbInfoText = unchecked((int)0x80000017),
            vbInfoBackground = unchecked((int)0x80000018)
        }


        /// <summary>
        /// Implicit values: vbEnter is 0, vbLeave 1 and vbOver 2.
        /// </summary>
        public enum DragOverConstants
        {
            vbEnter,
            vbLeave,
            vbOver
        }


        /// <summary>
        /// The sixteen members use every value from 0x0 to 0xF, so any 4-bit number casts to a
        /// named mode.
        /// </summary>
        public enum DrawMode
        {
            Blackness = 0x0,
            NotMergePen = 0x1,
            MaskNotPen = 0x2,
            NotCopyPen = 0x3,
            MaskPenNot = 0x4,
            Invert = 0x5,
            XorPen = 0x6,
            NotMaskPen = 0x7,
            MaskPen = 0x8,
            NotXorPen = 0x9,
            Nop = 0xA,
            MergNotPen = 0xB,
            CopyPen = 0xC,
            MergePenNot = 0xD,
            MergePen = 0xE,
            Whiteness = 0xF
        }



        /// <summary>
        /// Members are declared out of numeric order, but each has an explicit value. Solid is 0,
        /// so it is the default, and no member has the value 5, so casting 5 gives an unnamed
        /// value.
        /// </summary>
        public enum DrawStyle
        {

            Dash = 1,




            DashDot = 3,




            DashDotDot = 4,




            Dot = 2,




            Solid = 0,




            InsideSolid = 6
        }

        public enum DropEffectConstants
        {
            vbDropEffectNone = 0,
            vbDropEffectCopy = 1,
            vbDropEffectMove = 2,
            /// <summary>
            /// -1 as an int has every bit set, unlike the other members, which are 0, 1 and 2.
            /// </summary>
            vbDropEffectScroll = -1
        }

        /// <summary>
        /// The codes are scattered rather than sequential, and cdlDialogFailure alone is negative,
        /// so compare against members and not against ranges.
        /// </summary>
        public enum ErrorConstants
        {
            cdlInvalidPropertyValue = 380,
            cdlGetNotSupported = 394,
            cdlSetNotSupported = 383,
            cdlAlloc = 32752,
            cdlCancel = 32755,
            cdlDialogFailure = -32768,
            cdlFindResFailure = 32761,
            cdlHelp = 32751,
            cdlInitialization = 32765,
            cdlLoadResFailure = 32760,
            cdlLoadStrFailure = 32762,
            cdlLockResFailure = 32759,
            cdlMemAllocFailure = 32758,
            cdlMemLockFailure = 32757,
            cdlNoFonts = 24574,
            cdlBufferTooSmall = 20476,
            cdlInvalidFileName = 20477,
            cdlSubclassFailure = 20478,
            cdlCreateICFailure = 28661,
            cdlDndmMismatch = 28662,
            cdlGetDevModeFail = 28666,
            cdlInitFailure = 28665,
            cdlLoadDrvFailure = 28667,
            cdlNoDefaultPrn = 28663,
            cdlNoDevices = 28664,
            cdlParseFailure = 28669,
            cdlPrinterCodes = 28671,
            cdlPrinterNotFound = 28660,
            cdlRetDefFailure = 28668,
            cdlSetupFailure = 28670,
            cdlNoTemplate = 32764,
            cdlNoInstance = 32763,
            cdlInvalidSafeModeProcCall = 680
        }



        /// <summary>
        /// Each member is a single bit meant to be ORed with others, but the enum has no [Flags]
        /// attribute. For example, cdlOFNPathMustExist | cdlOFNFileMustExist is 0x1800, and
        /// ToString prints that value as the number 6144 rather than as names.
        /// </summary>
        public enum FileOpenConstants
        {

            cdlOFNReadOnly = 0x1,




            cdlOFNOverwritePrompt = 0x2,




            cdlOFNHideReadOnly = 0x4,




            cdlOFNNoChangeDir = 0x8,




            cdlOFNHelpButton = 0x10,




            cdlOFNNoValidate = 0x100,




            cdlOFNAllowMultiselect = 0x200,




            cdlOFNExtensionDifferent = 0x400,




            cdlOFNPathMustExist = 0x800,




            cdlOFNFileMustExist = 0x1000,




            cdlOFNCreatePrompt = 0x2000,




            cdlOFNShareAware = 0x4000,




            cdlOFNNoReadOnlyReturn = 0x8000,




            cdlOFNNoLongNames = 0x40000,




            cdlOFNExplorer = 0x80000,




            cdlOFNNoDereferenceLinks = 0x100000,




            cdlOFNLongNames = 0x200000
        }
        /// <summary>
        /// Values run 0 to 7 in steps of one, so they are alternatives, not bits: 0x3 is
        /// vbVerticalLine, not vbFSTransparent | vbHorizontalLine.
        /// </summary>
        public enum FillStyleConstants
        {

            vbFSSolid = 0x0,




            vbFSTransparent = 0x1,




            vbHorizontalLine = 0x2,




            vbVerticalLine = 0x3,




            vbUpwardDiagonal = 0x4,




            vbDownwardDiagonal = 0x5,




            vbCross = 0x6,




            vbDiagonalCross = 0x7
        }


        public enum FontsConstants
        {

            cdlCFScreenFonts = 0x1,




            cdlCFPrinterFonts = 0x2,




            /// <summary>
            /// Equals cdlCFScreenFonts | cdlCFPrinterFonts (0x1 | 0x2), so testing value &amp;
            /// cdlCFScreenFonts is true for cdlCFBoth as well.
            /// </summary>
            cdlCFBoth = 0x3,




            cdlCFHelpButton = 0x4,




            cdlCFEffects = 0x100,




            cdlCFApply = 0x200,




            cdlCFANSIOnly = 0x400,




            cdlCFNoVectorFonts = 0x800,




            cdlCFNoSimulations = 0x1000,




            cdlCFLimitSize = 0x2000,




            cdlCFFixedPitchOnly = 0x4000,




            cdlCFWYSIWYG = 0x8000,




            cdlCFForceFontExist = 0x10000,




            cdlCFScalableOnly = 0x20000,




            cdlCFTTOnly = 0x40000,




            cdlCFNoFaceSel = 0x80000,




            cdlCFNoStyleSel = 0x100000,




            cdlCFNoSizeSel = 0x200000
        }

        /// <summary>
        /// vbModeless is 0, so default(FormShowConstants) means modeless.
        /// </summary>
        public enum FormShowConstants
        {
            vbModeless = 0,
            vbModal = 1
        }

        public enum HelpConstants
        {
            cdlHelpContext = 0x1,
            cdlHelpQuit = 0x2,
            cdlHelpIndex = 0x3,
            /// <summary>
            /// Shares 0x3 with cdlHelpIndex, and cdlHelpSetContents shares 0x5 with
            /// cdlHelpSetIndex, so the two names in each pair are interchangeable in comparisons.
            /// </summary>
            cdlHelpContents = 0x3,
            cdlHelpHelpOnHelp = 0x4,
            cdlHelpSetIndex = 0x5,
            cdlHelpSetContents = 0x5,
            cdlHelpContextPopup = 0x8,
            cdlHelpForceFile = 0x9,
            cdlHelpKey = 0x101,
            cdlHelpCommandHelp = 0x102,
            cdlHelpPartialKey = 0x105
        }


        public enum LoadPictureConstants
        {
            Default = 0,
            Monochrome = 1,
            VgaColor = 2,
            Color = 4
        }


        /// <summary>
        /// Several groups of settings share one enum, and their numbers overlap: 1 is
        /// vbOLEEmbedded, vbOLEFrozen, vbOLEActivateGetFocus and others. A value only has meaning
        /// once you know which setting it belongs to.
        /// </summary>
        [Flags()]
        public enum OLEContainerConstants
        {
            vbOLELinked = 0,
            vbOLEEmbedded = 1,
            vbOLENone = 3,
            vbOLEEither = 2,
            vbOLEAutomatic = 0,
            vbOLEFrozen = 1,
            vbOLEManual = 2,
            vbOLEActivateManual = 0,
            vbOLEActivateGetFocus = 1,
            vbOLEActivateDoubleclick = 2,
            vbOLEActivateAuto = 3,
            vbOLESizeClip = 0,
            vbOLESizeStretch = 1,
            vbOLESizeAutoSize = 2,
            vbOLESizeZoom = 3,
            vbOLEDisplayContent = 0,
            vbOLEDisplayIcon = 1,
            vbOLEChanged = 0,
            vbOLESaved = 1,
            vbOLEClosed = 2,
            vbOLERenamed = 3,
            vbOLEPrimary = 0,
            vbOLEShow = -1,
            vbOLEOpen = -2,
            vbOLEHide = -3,
            vbOLEUIActivate = -4,
            vbOLEInPlaceActivate = -5,
            vbOLEDiscardUndoState = -6,
            vbOLEFlagGrayed = 0x1,
            vbOLEFlagDisabled = 0x2,
            vbOLEFlagChecked = 0x8,
            vbOLEFlagSeparator = 0x800,
            vbOLEMiscFlagMemStorage = 0x1,
            vbOLEMiscFlagDisableInPlace = 0x2
        }


        public enum PictureTypeConstants
        {
            vbPicTypeNone = 0,
            vbPicTypeBitmap = 1,
            vbPicTypeMetafile = 2,
            vbPicTypeIcon = 3,
            vbPicTypeEMetafile = 4
        }

        public enum PrinterConstants
        {

            /// <summary>
            /// cdlPDAllPages is 0, so it is not a bit that can be tested with &amp;. It holds when
            /// neither cdlPDSelection nor cdlPDPageNums is set.
            /// </summary>
            cdlPDAllPages = 0x0,




            cdlPDCollate = 0x10,




            cdlPDDisablePrintToFile = 0x80000,




            cdlPDHidePrintToFile = 0x100000,




            cdlPDNoPageNums = 0x8,




            cdlPDNoSelection = 0x4,




            cdlPDNoWarning = 0x80,




            cdlPDPageNums = 0x2,




            cdlPDPrintSetup = 0x40,




            cdlPDPrintToFile = 0x20,




            cdlPDReturnDC = 0x100,




            cdlPDReturnDefault = 0x400,




            cdlPDReturnIC = 0x200,




            cdlPDSelection = 0x1,




            cdlPDHelpButton = 0x800,




            cdlPDUseDevModeCopies = 0x40000
        }
        /// <summary>
        /// Starts at 1, so default(PrinterOrientationConstants), which is 0, matches neither
        /// member.
        /// </summary>
        public enum PrinterOrientationConstants
        {

            cdlPortrait = 0x1,




            cdlLandscape = 0x2
        }


        public enum RasterOpConstants
        {
            vbDstInvert = 0x550009,
            vbMergeCopy = 0xc000ca,
            vbMergePaint = 0xbb0226,
            vbNotSrcCopy = 0x330008,
            vbNotSrcErase = 0x1100a6,
            vbSrcAnd = 0x8800c6,
            vbSrcCopy = 0xcc0020,
            vbSrcErase = 0x440328,
            vbSrcInvert = 0x660046,
            vbSrcPaint = 0xee0086,
            vbPatCopy = 0xf00021,
            vbPatPaint = 0xfb0a09,
            vbPatInvert = 0x5a0049
        }
        public enum ResourceType
        {
            vbResBitmap = 0,
            vbResIcon = 1,
            vbResCursor = 2
        }


        /// <summary>
        /// Values run from 0 to 10 with no gaps, and vbUser, 0, is the default.
        /// </summary>
        public enum ScaleModeConstants
        {
            vbUser = 0,
            vbTwips = 1,
            vbPoints = 2,
            vbPixels = 3,
            vbCharacters = 4,
            vbInches = 5,
            vbMillimeters = 6,
            vbCentimeters = 7,
            vbHimetric = 8,
            vbContainerPosition = 9,
            vbContainerSize = 10
        }
        /// <summary>
        /// Implicit values from 0 (Rectangle) to 5 (RoundedSquare), so reordering the members
        /// changes their numbers.
        /// </summary>
        public enum ShapeConstants
        {
            Rectangle,
            Square,
            Oval,
            Circle,
            RoundedRectangle,
            RoundedSquare
        }
    }
}
