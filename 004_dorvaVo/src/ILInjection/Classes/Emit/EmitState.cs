/*
 * Holds the state for emitting IL through an ILGenerator: the instruction list and cursor, the
 * try/catch nesting, the options and the logging and exception callbacks. The Emit* methods open,
 * switch and close exception blocks on Generator and write an indented pseudo-source log. The
 * Inject* methods wrap them, but only act when try_enabled is set. InjectTry starts an injected
 * block only when no try is open at any level and sets InInjectTry. The later Inject* steps act
 * only while that flag is set, so they belong between InjectTry and InjectEndTry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace dorvaVo.ILInjection.Classes.Emit;

internal class EmitState
{
    public IList<ILInstruction> Instructions { get; set; }

    public ILInstruction? CurInstr
    {
        get;
        set;
    }

    public ILInstruction? NextInstr
    {
        get;
        set;
    }

    public ILInstruction? NextInstr2
    {
        get;
        set;
    }

    public int CurInstrIndex
    {
        get;
        set;
    }

    private int try_count
    {
        get; set;
    }

    public bool try_enabled
    {
        get;
        set;
    }

    public bool InDynamicBlock
    {
        get;
        set;
    }

    // LEVELS:
    // 0 = not activated on any level 
    // 1+ = started encasing on a level
    private int TryCatchLevel
    {
        get; set;
    }

    /// <summary>
    /// True from an injected try until its InjectEndTry, and gates every Inject* step after the
    /// head.
    /// </summary>
    private bool InInjectTry
    {
        get; set;
    }

    public ILGenerator Generator
    {
        get;
        set;
    }

    public int TryBlock
    {
        get;
        set;
    }

    public Options Options
    {
        get;
        set;
    }

    public Action<string>? LogAction
    {
        get; set;
    }

    public Action<ILInstruction, string>? LogInstructionAction
    {
        get; set;
    }

    public Action<Exception>? ExceptionAction
    {
        get; set;
    }

    private string Append( bool injected )
    {
        return injected ? " injected" : "";
    }

    /// <summary>
    /// Current indent depth for log lines, four spaces per level.
    /// </summary>
    private int logLvl = 0;

    public void Log( ILInstruction instruction
                   , string str
                   )
    {
        var msg = preLog( str );
        _ActionLog( instruction
                  , msg );
        postLog( str );
    }

    public void Log( string str )
    {
        var msg = preLog( str );
        _ActionLog_( msg );
        postLog( str );
    }

    /// <summary>
    /// An opening brace raises the level only after it is printed, so it stays at its parent's
    /// indent.
    /// </summary>
    private void postLog( string str )
    {
        if ( str.StartsWith( "{" ) ) logLvl++;
    }

    /// <summary>
    /// A closing brace lowers the level before indenting; e.g. "try" and "{" print at level 0,
    /// leaving level 1, then "}" prints at level 0 again.
    /// </summary>
    private string preLog( string str )
    {
        if ( str.StartsWith( "}" ) ) logLvl--;
        if ( logLvl < 0 ) logLvl = 0;

        var ret = new string( ' ', 4 * logLvl ) + str;

        return ret;
    }

    private void _ActionLog_( string msg )
    {
        LogAction?.Invoke( msg );
    }

    private void _ActionLog( ILInstruction instruct
                           , string msg
                           )
    {
        _ActionLog_( msg );
        LogInstructionAction?.Invoke( instruct
                                    , msg );
    }

    private bool ShouldNotInjectTrySub()
    {
        return TryCatchLevel > 0 && !InInjectTry;
    }

    private bool ShouldNotInjectTryHead()
    {
        return TryCatchLevel > 0 || InInjectTry;
    }

    private bool ShouldInject()
    {
        return InInjectTry;
    }

    public Label InjectTry()
    {
        // Returns default(Label) when nothing is injected, so the caller gets no real block label.
        if ( !try_enabled ) return default;

        if ( ShouldNotInjectTryHead() ) return default;

        InInjectTry = true;

        return EmitTry( true );
    }

    public void InjectCatch( Type exception )
    {
        if ( !try_enabled ) return;

        if ( !ShouldInject() ) return;

        EmitCatch( exception
                 , true );
    }

    public void InjectEndTry()
    {
        if ( !try_enabled ) return;
        if ( !ShouldInject() ) return;

        InInjectTry = false;

        EmitEndTry( true );
        try_count++;
    }

    public void InjectFinally()
    {
        if ( !try_enabled ) return;
        if ( !ShouldInject() ) return;

        EmitFinally( true );
    }

    public Label EmitTry( bool injected = false )
    {
        // Raised before anything is emitted, so any open try, explicit or injected, blocks further
        // injected tries until EmitEndTry lowers it.
        TryCatchLevel++;

        Log( "try" + Append( injected ) );
        Log( "{" );

        Generator.Emit( OpCodes.Nop );

        // The finally still emits a trailing Nop after BeginExceptionBlock has produced the label.
        try
        {
            return Generator.BeginExceptionBlock();
        }
        finally
        {
            Generator.Emit( OpCodes.Nop );
        }
    }

    public void EmitCatch( Type exception
                         , bool injected = false
                         )
    {
        Log( "}" );
        Log( "catch (" + exception.FullName + ")" + Append( injected ) );
        Log( "{" );

        Generator.Emit( OpCodes.Nop );
        Generator.BeginCatchBlock( exception );
    }

    public void EmitEndTry( bool injected = false )
    {
        // Undoes the level raised in EmitTry; the close line carries its own brace, so the log
        // indentation drops back.
        TryCatchLevel--;

        Log( "} //End Try" + Append( injected ) );

        Generator.EndExceptionBlock();
    }

    public void EmitFinally( bool injected = false )
    {
        Log( "}" );
        Log( "Finally" + Append( injected ) );
        Log( "{" );

        Generator.BeginFinallyBlock();
    }

    private MethodInfo? _handleException = null;

    internal void InjectExceptionCall()
    {
        if ( !try_enabled ) return;

        // The two-parameter HandleException on ILBuilder is found by reflection once and cached
        // for later calls.
        if ( _handleException == null )
        {
            _handleException = typeof( ILBuilder ).GetMethods( ( BindingFlags )65535 )
                                                  .First( m => m.Name == "HandleException" && m.GetParameters().Length == 2 );
        }

        if ( !ShouldInject() ) return;

        // Pushes TryBlock as an int for the call, then advances it so each emitted call gets the
        // next number.
        Generator.Emit( OpCodes.Ldc_I4, TryBlock );
        Generator.EmitCall( OpCodes.Call
                          , _handleException !, null );
        Generator.Emit( OpCodes.Nop );

        TryBlock++;
    }
}
