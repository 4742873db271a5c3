/*
 * Resolves an integer metadata token to the reflected method, field, type, member, string or raw
 * signature bytes that it identifies.
 */
using System;
using System.Reflection;

namespace dorvaVo.ILInjection.Classes.Emit.Reader
{
    internal interface ITokenResolver
    {
        MethodBase AsMethod(int token);
        FieldInfo AsField(int token);
        Type AsType(int token);
        string AsString(int token);
        MemberInfo AsMember(int token);
        byte[] AsSignature(int token);
    }
}
