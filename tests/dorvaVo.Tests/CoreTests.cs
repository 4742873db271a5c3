/*
 * Unit tests for the core helpers: the 1-based keyed Collection, VB-style conversions, the Dyn
 * dynamic wrapper, process launching, the registry wrapper and the shared error state behind
 * GlobalException and Err. Several tests trace one object through a sequence of calls, so each
 * assertion depends on the steps before it. The process tests call /bin/sh and /bin/sleep, so they
 * need a Unix-like system.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using dorvaVo.Core;
using dorvaVo.Core.Dynamic;
using dorvaVo.Core.Global.Registry;
using Xunit;

namespace dorvaVo.Tests
{
    public class CollectionTests
    {
        [Fact]
        public void AddsByKeyAndPositionReadsAndRemoves()
        {
            var col = new Collection<string>();
            col.Add("b", "kb");
            col.Add("d", "kd");
            // Positions are 1-based. "a" goes before position 1, giving a,b,d; then "c" goes after
            // position 2 ("b"), giving a,b,c,d.
            col.Add("a", null, beforeIndex: 1);
            col.Add("c", null, afterIndex: 2);

            Assert.Equal(4, col.Count);
            Assert.Equal(new[] { "a", "b", "c", "d" }, new[] { col[1], col[2], col[3], col[4] });
            Assert.Equal("d", col["kd"]);
            Assert.True(col.Contains("kb"));

            col.Remove("kb");
            Assert.Equal(3, col.Count);
            // Removing "b" shifts the later items down: a,c,d, so position 2 now holds "c".
            Assert.Equal("c", col[2]);
            // An unknown key throws IndexOutOfRangeException; a bad position, after Clear below,
            // throws ArgumentOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => col["missing"]);
            Assert.False(col.Contains("kb"));
            Assert.DoesNotContain("kb", col.Keys);
        }

        [Fact]
        public void KeysFollowTheirItemsAndPositionsTakeAnyNumber()
        {
            var col = new Collection<string>();
            col.Add("a", "ka");
            col.Add("y", "ky");
            // Before and after can also be keys: "x" goes before "y" (a,x,y), and "z" goes after
            // it (a,x,y,z).
            col.Add("x", null, "ky");
            col.Add("z", null, null, "ky");
            Assert.Equal(new[] { "a", "x", "y", "z" }, System.Linq.Enumerable.Cast<string>(col));
            // A position can be a long or a double boxed as object: 2L gives "x" and 3.0 gives
            // "y".
            Assert.Equal("x", col[(object)2L]);
            Assert.Equal("y", col[(object)3.0]);

            // Setting through a key replaces the item, and the key still reaches it.
            col["ka"] = "A";
            Assert.Equal("A", col["ka"]);
            // Removing by position also drops that item's key.
            col.Remove(1);
            Assert.False(col.Contains("ka"));

            col.Clear();
            Assert.Equal(0, col.Count);
            Assert.Throws<ArgumentOutOfRangeException>(() => col[1]);

            // a key whose value equals the placeholder's removes its own item
            var nums = new Collection<int>();
            nums.Add(1, "one");
            nums.Add(0, "zero");
            nums.Add(2);
            nums.Remove("zero");
            Assert.Equal(new[] { 1, 2 }, new[] { nums[1], nums[2] });
        }
    }

    public class ConversionTests
    {
        [Fact]
        public void NumbersTextNullAndDBNull()
        {
            Assert.Equal(12, ConversionHelper.ToInt("12"));
            // ToInt rounds, so 3.7 gives 4 rather than 3. Text that does not parse, null and
            // DBNull all give 0.
            Assert.Equal(4, ConversionHelper.ToInt(3.7));
            Assert.Equal(0, ConversionHelper.ToInt("abc"));
            Assert.Equal(0, ConversionHelper.ToInt(null));
            Assert.Equal(0, ConversionHelper.ToInt(DBNull.Value));

            Assert.Equal(2.5, ConversionHelper.ToDbl("2.5"));
            Assert.Equal(0.0, ConversionHelper.ToDbl("abc"));
            Assert.Equal(0.0, ConversionHelper.ToDbl(DBNull.Value));
            Assert.Equal(7.0, ConversionHelper.Val(7));
            // Val reads the leading number and skips spaces: "12abc" gives 12, and "1 2 3" gives
            // 123.
            Assert.Equal(12.0, ConversionHelper.Val("12abc"));
            Assert.Equal(123.0, ConversionHelper.Val("1 2 3"));
            // Str keeps a leading space where a non-negative number's sign would go and drops the
            // leading zero: 0.5 gives " .5" and -0.5 gives "-.5".
            Assert.Equal("-.5", ConversionHelper.Str(-0.5));
            Assert.Equal(" .5", ConversionHelper.Str(0.5));

            Assert.Equal("5", ConversionHelper.ToStr(5));
            // Trailing decimal zeros are dropped: 1.500m gives "1.5".
            Assert.Equal("1.5", ConversionHelper.ToStr(1.500m));
            Assert.Equal("", ConversionHelper.ToStr(null));
            Assert.Equal("", ConversionHelper.ToStr(DBNull.Value));
        }

        [Fact]
        public void ControlsAndColoursConvertThroughTheirTextAndArgb()
        {
            // A control converts through its Text. The using block disposes the TextBox
            // afterwards.
            using (var box = new System.Windows.Forms.TextBox { Text = "42" })
            {
                Assert.Equal(42, ConversionHelper.ToInt(box));
                Assert.Equal(42.0, ConversionHelper.ToDbl(box));
                Assert.Equal("42", ConversionHelper.ToStr(box));
            }
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), ConversionHelper.ToInt(System.Drawing.Color.Red));
            // Red's ARGB 0xFFFF0000 read as a signed int is -65536. ToLng and ToDec keep that
            // signed value, not 4294901760.
            Assert.Equal(-65536L, ConversionHelper.ToLng(System.Drawing.Color.Red));
            Assert.Equal(-65536m, ConversionHelper.ToDec(System.Drawing.Color.Red));
        }

        [Fact]
        public void DatesAndDBNullValues()
        {
            // A double is read as an OLE date counted from 1899-12-30: 1.5 is one day and a half
            // later, which is noon on 1899-12-31.
            Assert.Equal(new DateTime(1899, 12, 31, 12, 0, 0), ConversionHelper.ToDateTime(1.5));
            // DBNull gives DateTimeHelper.MinDate, not an exception.
            Assert.Equal(DateTimeHelper.MinDate, ConversionHelper.ToDateTime((object)DBNull.Value));
            Assert.Equal(new DateTime(2021, 3, 7), ConversionHelper.ToDateTime((object)"2021-03-07"));
            // 2021-03-07 at 18:00 is OLE date 44262.75. A result of 44262 shows that ToLng drops
            // the fraction instead of rounding up to 44263.
            Assert.Equal(44262L, ConversionHelper.ToLng(new DateTime(2021, 3, 7, 18, 0, 0)));

            // DBNull gives the type's zero value, and "" for string. A value that is not DBNull,
            // such as "7", is converted to the target type.
            Assert.Equal(0.0, ConversionHelper.DBNullToValue<double>(DBNull.Value));
            Assert.Equal(0, ConversionHelper.DBNullToValue<int>(DBNull.Value));
            Assert.Equal(0m, ConversionHelper.DBNullToValue<decimal>(DBNull.Value));
            Assert.Equal("", ConversionHelper.DBNullToValue<string>(DBNull.Value));
            Assert.Equal(7, ConversionHelper.DBNullToValue<int>("7"));
        }

        [Fact]
        public void StrConvCasesAndRefusesWideWithoutWideForms()
        {
            Assert.Equal("HELLO", "Hello".StrConv(Enums.StringConversion.Uppercase));
            Assert.Equal("hello", "Hello".StrConv(Enums.StringConversion.Lowercase));
            // With locale 1033, Wide throws InvalidOperationException instead of returning text.
            Assert.Throws<InvalidOperationException>(() => "Hello".StrConv(Enums.StringConversion.Wide, 1033));
        }

        [Fact]
        public void SerializeToXmlMakesOneElementPerPair()
        {
            // The text is split into pairs on ";" and each pair on "=", giving one element per
            // name under Root. Text that has no "=" gives "".
            string xml = ConversionHelper.SerializeToXml("A=1;B=2;", ";", "=");
            Assert.Contains("<Root>", xml);
            Assert.Contains("<A>1</A>", xml);
            Assert.Contains("<B>2</B>", xml);
            Assert.Equal("", ConversionHelper.SerializeToXml("A", ";", "="));
        }
    }

    public class DynTests
    {
        public class Sample
        {
            public string Name { get; set; } = "sample";
            public int Add(int a, int b) { return a + b; }
            public void Fail() { throw new InvalidOperationException("own"); }
        }

        [Fact]
        public void ReadsMembersCallsMethodsAndExtensionMethods()
        {
            dynamic d = new Dyn(new Sample());
            // The member name is matched without regard to case: "name" finds Name.
            Assert.Equal("sample", (string)d.name);
            Assert.Equal(5, (int)d.Add(2, 3));

            dynamic text = new Dyn("12.5");
            // Val is not a member of string; the call resolves to the Val extension method on the
            // wrapped value.
            Assert.Equal(12.5, (double)text.Val());

            // The method's own exception reaches the caller with its type and message, not wrapped
            // in another exception.
            Assert.Equal("own", Assert.Throws<InvalidOperationException>(() => d.Fail()).Message);
        }
    }

    public class InteractionTests
    {
        [Fact]
        public void ShellStartsAndWaitsForAProcess()
        {
            string marker = Path.Combine(Path.GetTempPath(), "dorvaVo-shell-" + Guid.NewGuid().ToString("N"));
            // Passing true makes Shell return only after the process ends, so the marker file
            // already exists. The returned process id is positive.
            int id = InteractionHelper.Shell("/bin/sh -c \"touch " + marker + "\"", Enums.AppWinStyle.Hide, true);
            Assert.True(id > 0);
            Assert.True(File.Exists(marker));
            File.Delete(marker);
        }

        [Fact]
        public void KillProcessEndsAProcessItStarted()
        {
            // A copy of sleep under a random name lets killProcess match by name without ending
            // any other sleep process.
            string name = "dvsleep" + new Random().Next(10000, 99999);
            string program = Path.Combine(Path.GetTempPath(), name);
            File.Copy("/bin/sleep", program, true);
            try
            {
                int id = InteractionHelper.Shell(program + " 30", Enums.AppWinStyle.Hide);
                // The 300 ms pause gives the process time to start before it is killed by name.
                Thread.Sleep(300);
                InteractionHelper.killProcess(name);
                // The process sleeps for 30 seconds, so exiting within 5 seconds shows that
                // killProcess ended it.
                Assert.True(Process.GetProcessById(id).WaitForExit(5000));
            }
            finally
            {
                File.Delete(program);
            }
        }

        [Fact]
        public void CommandDropsTheQuotedProgramPath()
        {
            // The quoted program path and the space after it are removed, leaving only the
            // arguments. A bare program name leaves "".
            Assert.Equal("-x 1", InteractionHelper.Command("\"/opt/my app\" -x 1", new[] { "/opt/my app" }));
            Assert.Equal("", InteractionHelper.Command("prog", new[] { "prog" }));
        }
    }

    public class RegistryTests
    {
        [Fact]
        public void SetsReadsCountsAndDeletesValues()
        {
            string path = "Software\\dorvaVoTests" + Guid.NewGuid().ToString("N");
            // The key is created through Microsoft.Win32 under a unique name, then opened through
            // the RegistryService wrapper.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path).Close();
            var service = new RegistryService();
            var key = service.CurrentUser.OpenSubKey(path);
            key.SetValue("Color", "Blue");
            key.SetValue("Size", "10");

            Assert.Equal("Blue", key.GetValue("Color"));
            Assert.Equal(2, key.ValueCount);
            key.DeleteValue("Color");
            Assert.Equal(1, key.ValueCount);
            // A value that is missing gives the supplied default.
            Assert.Equal("none", key.GetValue("Color", "none"));
            key.Close();

            service.CurrentUser.DeleteSubKeyTree(path);
            // After DeleteSubKeyTree, OpenSubKey still returns a wrapper, whose Key is null.
            Assert.Null(service.CurrentUser.OpenSubKey(path).Key);
        }
    }

    public class ErrorStateTests
    {
        [Fact]
        public void InitializeClearAndTheErrObject()
        {
            GlobalException.Initialize(new DivideByZeroException("by zero"));
            // DivideByZeroException maps to error 11, and ToString joins the number and
            // description as "11: by zero".
            Assert.Equal(11, GlobalException.Number);
            Assert.Equal("by zero", GlobalException.Description);
            Assert.Equal("11: by zero", GlobalException.ToString());

            GlobalException.Clear();
            Assert.Equal(0, GlobalException.Number);
            Assert.Equal("", GlobalException.Description);

            GlobalException.SetErrorObject(new InvalidOperationException("bad") { Source = "app" }, 3021);
            // Err reflects what SetErrorObject stored.
            var err = dorvaVo.VB6.Information.Err();
            Assert.Equal(3021, err.Number);
            Assert.Equal("bad", err.Description);
            Assert.Equal("app", err.Source);
            GlobalException.ClearErrorObject();
            // err was fetched before ClearErrorObject, yet its Number now reads 0, so Err gives
            // the live shared state rather than a snapshot.
            Assert.Equal(0, err.Number);

            // Length 0 does not throw here. It records error 5 with a description that mentions
            // 32767, which is why the test goes on.
            new VBFixedStringAttribute(0);
            Assert.Equal(5, GlobalException.Number);
            Assert.Contains("32767", GlobalException.Description);

            // A raised number reads the same in every handler, and Err still holds it.
            int inner = 0;
            try
            {
                try
                {
                    dorvaVo.VB6.Information.Err().Raise(Microsoft.VisualBasic.Constants.vbObjectError + 77, "App", "Nested");
                }
                catch (Exception ex)
                {
                    GlobalException.Initialize(ex);
                    inner = GlobalException.Number;
                    // "throw;" rethrows the same exception object, so the outer handler must read
                    // the same number the inner one did.
                    throw;
                }
            }
            catch (Exception ex)
            {
                Assert.Equal(ex.Number(), inner);
                GlobalException.Initialize(ex);
            }
            // vbObjectError + 77 is -2147221504 + 77 = -2147221427.
            Assert.Equal(Microsoft.VisualBasic.Constants.vbObjectError + 77, inner);
            Assert.Equal(inner, GlobalException.Number);
            Assert.Equal(inner, dorvaVo.VB6.Information.Err().Number);
        }

        [Fact]
        public void Comparer2SortsByItsComparison()
        {
            var list = new List<int> { 1, 3, 2 };
            // The comparison b.CompareTo(a) reverses the natural order, so 1,3,2 sorts to 3,2,1.
            list.Sort(new Comparer2<int>((a, b) => b.CompareTo(a)));
            Assert.Equal(new[] { 3, 2, 1 }, list);
        }
    }
}
