/*
 * Builds a demo form in code: drive, folder and file lists chained by events, and a combo box
 * filled from a SQL Server table created on the spot. The connection string comes from
 * DORVAVO_SQLSERVER. The connection is disposed before the form runs, so only the filled items
 * outlive it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using dorvaVo.DataLib.SqlClient;
using dorvaVo.GUI;
using ComboBox = dorvaVo.GUI.ComboBox;

namespace dorvaVo.Example
{
    /// <summary>
    /// A form as a carried-over program builds it: drive, folder and file lists joined to each
    /// other, and a combo box filled from a table with each row's id as its item data.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var drives = new DriveListBox { Bounds = new Rectangle(10, 10, 200, 25) };
            var folders = new DirListBox { Bounds = new Rectangle(10, 45, 200, 200) };
            var files = new FileListBox { Bounds = new Rectangle(220, 45, 200, 200) };
            var parts = new ComboBox { Bounds = new Rectangle(220, 10, 200, 25) };

            // The handlers are attached before the starting folder is set, so that first
            // assignment can pass along the same chain as a later choice.
            drives.SelectedIndexChanged += (s, e) => folders.Path = drives.Drive;
            folders.Change += (s, e) =>
            {
                files.Path = folders.Path;
                Console.WriteLine("folder " + files.Path + ": " + string.Join(", ", files.Items));
            };
            folders.Path = Environment.CurrentDirectory;

            using (var connection = new Connection(Environment.GetEnvironmentVariable("DORVAVO_SQLSERVER")))
            {
                connection.Open();
                connection.Execute("CREATE TABLE Parts (id INT IDENTITY(1,1) PRIMARY KEY, name NVARCHAR(50) NOT NULL)");
                connection.Execute("INSERT Parts (name) VALUES ('bolt'); INSERT Parts (name) VALUES ('nut'); INSERT Parts (name) VALUES ('washer')");
                Recordset rs = connection.Execute("SELECT id, name FROM Parts ORDER BY id");
                // Rows are read until EOF. On a new table, IDENTITY(1,1) gives bolt, nut and
                // washer the ids 1, 2 and 3, and ORDER BY id keeps them in insert order.
                for (; !rs.EOF; rs.MoveNext())
                {
                    // AddItem returns the new item's index, and SetItemData uses that index to tie
                    // the row's id to the item.
                    int index = parts.AddItem((string)rs.Fields["name"].Value);
                    parts.SetItemData(index, rs.Fields["id"].Value);
                    Console.WriteLine("row " + rs.Fields["id"].Value + ": " + rs.Fields["name"].Value);
                }
            }

            var form = new Form { Text = "dorvaVo example", ClientSize = new Size(430, 255) };
            form.Controls.AddRange(new Control[] { drives, folders, files, parts });
            Application.Run(form);
        }
    }
}
