/*
 * Opens the user information dialog the way the application does, with the login number set and
 * ShowDialog, against a PostgreSQL Users table rebuilt for every test. A Windows Forms timer acts
 * on the topmost visible form every 100 ms. It records and closes any message box, otherwise runs
 * the next queued step, and closes forms once the queue is empty, which ends ShowDialog. Tests
 * then compare the dialog result, the boxes shown and rows read straight from the table.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using Project._Common;
using Xunit;

namespace Tests.ProjectCommon
{
    /// <summary>
    /// fUserInfo as the example opens it (login number set, ShowDialog) on a fresh Users table
    /// made from the library's Users.sql, with users A and B.
    /// </summary>
    public class UserInfoTests
    {
        // Message boxes the dialog showed, as "caption: text"; the driver closes each one.
        readonly List<string> boxes = new List<string>();

        /// <summary>
        /// xUnit makes a new instance per test, so every test starts from the schema in Users.sql
        /// and the same three users; the id O'Neil carries a quote character into the dialog's
        /// lookup.
        /// </summary>
        public UserInfoTests()
        {
            Sql("DROP TABLE IF EXISTS Users; " + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Users.sql")));
            foreach (string[] u in new[] { new[] { "A", "Kim", "old" }, new[] { "B", "Lee", "bpw" }, new[] { "O'Neil", "Neil", "npw" } })
                Sql("INSERT INTO Users (id, password, name, memo) VALUES (@p0, @p1, @p2, '')", u[0], Pub.MakePasswordEnc(u[2]), u[1]);
        }

        /// <summary>
        /// Opens a new connection per call and binds values in order as p0, p1 and so on; it
        /// returns the first column of the first row, or null when there is none.
        /// </summary>
        static object Sql(string text, params object[] values)
        {
            using (var con = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Project.Properties.Settings.MSSQLConnectionString"].ConnectionString))
            using (var cmd = new NpgsqlCommand(text, con))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("p" + i, values[i]);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Joins name, memo and stored password hash with '|' so one string checks a whole row; an
        /// empty memo gives, for example, Kim||hash.
        /// </summary>
        static string Row(string id) { return (string)Sql("SELECT name || '|' || memo || '|' || password FROM Users WHERE id=@p0", id); }

        static Control C(Form f, string name) { return f.Controls[name]; }

        /// <summary>
        /// The row the form's bindings are editing, including changes not yet written to the table.
        /// </summary>
        static DataRowView Current(Form f) { return (DataRowView)C(f, "idTextBox").DataBindings[0].BindingManagerBase.Current; }

        /// <summary>
        /// Shows fUserInfo for the login and runs one step per timer tick on the topmost form;
        /// a message box is closed and kept in boxes, and when the steps are done the open forms
        /// are closed.
        /// </summary>
        DialogResult Show(string login, params Action<Form>[] steps)
        {
            // Set before the form is made, so the dialog has the login when it opens.
            FCOMMON.info.Login.no = login;
            var todo = new Queue<Action<Form>>(steps);
            Exception error = null;
            using (var f = new fUserInfo())
            using (var t = new Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    // Open forms are listed in the order they opened, so the last visible one is
                    // the top modal form.
                    Form top = Application.OpenForms.Cast<Form>().Last(x => x.Visible);
                    if (top.GetType().Name == "MessageBoxForm")
                    {
                        // The box's text is read from its non-public msgbox_text field; its
                        // caption is the form's Text.
                        boxes.Add(top.Text + ": " + top.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(top));
                        top.Close();
                    }
                    else if (todo.Count == 0) top.Close();
                    else
                    {
                        Action<Form> step = todo.Dequeue();
                        // BeginInvoke runs the step after this tick returns. A failing step is
                        // kept and the remaining steps are dropped, so the forms close and the
                        // error is rethrown once ShowDialog returns.
                        top.BeginInvoke((Action)(() => { try { step(top); } catch (Exception ex) { error = ex; todo.Clear(); } }));
                    }
                };
                t.Start();
                DialogResult r = f.ShowDialog();
                if (error != null) throw error;
                return r;
            }
        }

        static void Click(Form f, string button) { ((Button)C(f, button)).PerformClick(); }

        // The Change button, then the password dialog with the old and the new password.
        static Action<Form>[] ChangePassword(string oldPw, string newPw)
        {
            // The first step clicks Change on fUserInfo; by the next tick fNewPassword is on top
            // and gets both passwords and its accept button.
            return new Action<Form>[] { f => Click(f, "button1"), f => { var n = (fNewPassword)f; n.tbPassO.Text = oldPw; n.tbPass1.Text = newPw; n.AcceptButton.PerformClick(); } };
        }

        // Types into the box as a user does: focus it, type, then move the focus away.
        static void Type(Form f, string box, string text)
        {
            C(f, box).Focus();
            C(f, box).Text = text;
            // Moving focus away lets the box validate, which is when a default binding copies its
            // text to the row.
            C(f, "button2").Focus();
        }

        [Fact]
        public void Show_LoggedInUsersRowOnly()
        {
            var seen = new List<string>();
            // The binding count shows that the form holds exactly one row.
            Action<Form> look = f => seen.Add(C(f, "idTextBox").Text + "/" + C(f, "nameTextBox").Text + "/" + C(f, "idTextBox").DataBindings[0].BindingManagerBase.Count);
            Show("A", look);
            Show("O'Neil", look);
            Assert.Equal(new[] { "A/Kim/1", "O'Neil/Neil/1" }, seen);
        }

        [Fact]
        public void ChangePassword_ChecksOldPasswordThenPutsNewInRow()
        {
            var pw = new List<object>();
            Action<Form> look = f => pw.Add(Current(f)["password"]);
            // Tries a wrong old password, then the right one, reading the bound password after
            // each attempt.
            Show("A", ChangePassword("wrong", "new").Append(look).Concat(ChangePassword("old", "new")).Append(look).ToArray());
            Assert.Equal(new[] { "Error: Old password error" }, boxes);
            Assert.Equal(new object[] { Pub.MakePasswordEnc("old"), Pub.MakePasswordEnc("new") }, pw);
            // The new hash is only in the bound row; the table keeps the old one because Save was
            // never clicked.
            Assert.Equal("Kim||" + Pub.MakePasswordEnc("old"), Row("A"));
        }

        [Fact]
        public void Save_WritesEditsReportsCountAndClosesWithOK()
        {
            // Changes the password, edits name and memo, then clicks Save.
            DialogResult r = Show("A", ChangePassword("old", "new").Concat(new Action<Form>[] {
                f => { Type(f, "nameTextBox", "Park"); Type(f, "memoTextBox", "moved"); },
                f => Click(f, "button2") }).ToArray());
            Assert.Equal(DialogResult.OK, r);
            Assert.Equal(new[] { "Information: 1건의 자료가 업데이트 됨" }, boxes);
            Assert.Equal("Park|moved|" + Pub.MakePasswordEnc("new"), Row("A"));
            // User B is untouched, so the update reached only A's row.
            Assert.Equal("Lee||" + Pub.MakePasswordEnc("bpw"), Row("B"));
        }

        [Fact]
        public void Save_ShowsDatabaseErrorAndStaysOpen()
        {
            var open = new List<bool>();
            // Fifty-one characters is more than the name column takes, so the update fails; the
            // third step runs only after the error box is closed, on whatever form is then on top.
            DialogResult r = Show("A", f => Type(f, "nameTextBox", new string('x', 51)), f => Click(f, "button2"), f => open.Add(f is fUserInfo));
            // The result is Cancel because the timer closed the dialog, not Save.
            Assert.Equal(DialogResult.Cancel, r);
            Assert.Equal(new[] { true }, open);
            Assert.Single(boxes);
            // 22001 is the PostgreSQL code for a string too long for its column.
            Assert.StartsWith("Error: 22001", boxes[0]);
            Assert.Equal("Kim||" + Pub.MakePasswordEnc("old"), Row("A"));
        }
    }
}
