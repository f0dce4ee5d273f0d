/*
 * Three small dialogs are built in code on the shared base form: an About box, a read-only error
 * viewer and an uninstall questionnaire. Each one lays out its controls at fixed pixel bounds.
 * Each closes through a button whose DialogResult ends the form when it is shown modally. Only the
 * questionnaire has side effects: Send appends the chosen reason and the comment to a text file
 * before closing with OK, while Cancel or Escape close without writing anything.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VideoCutterJoinerExpert
{
    /// <summary>The program's title and version, closed by OK.</summary>
    public class frmAbout : CustomForm
    {
        public frmAbout()
        {
            Text = CUtils.Translate("About");
            ClientSize = new Size(320, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Label info = new Label();
            // The version comes from Application.ProductVersion and goes on a second line under
            // the title.
            info.Text = CUtils.ApplicationTitle + "\r\n" + CUtils.Translate("Version") + " " + Application.ProductVersion;
            info.SetBounds(12, 12, 296, 60);
            Button ok = new Button();
            ok.Text = CUtils.Translate("OK");
            // Setting DialogResult on the button closes a modal dialog with OK, and AcceptButton
            // lets Enter do the same.
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(233, 85, 75, 25);
            Controls.Add(info);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    /// <summary>Shows the errors of a run under a title.</summary>
    public class frmError : CustomForm
    {
        public frmError(string title, string text)
        {
            Text = title;
            ClientSize = new Size(480, 260);
            TextBox errors = new TextBox();
            errors.Multiline = true;
            errors.ReadOnly = true;
            errors.ScrollBars = ScrollBars.Both;
            // A multiline TextBox breaks lines only at CR LF, so each bare LF in the caller's text
            // is widened to CR LF.
            errors.Text = text.Replace("\n", "\r\n");
            errors.SetBounds(12, 12, 456, 200);
            // Anchored on all four sides, the box grows with the form while OK stays pinned to the
            // bottom-right corner.
            errors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Button ok = new Button();
            ok.Text = CUtils.Translate("OK");
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(393, 225, 75, 25);
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(errors);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    /// <summary>
    /// Asks why the program is being uninstalled. With no server to send it to, the answer is
    /// kept in the user's application data folder.
    /// </summary>
    public class frmUninstallQuestionnaire : CustomForm
    {
        readonly ComboBox reason = new ComboBox();
        readonly TextBox comment = new TextBox();

        public frmUninstallQuestionnaire(bool uninstalling)
        {
            // The flag only picks the title; the layout and the saving are the same either way.
            Text = CUtils.Translate(uninstalling ? "Uninstall" : "Uninstall Questionnaire");
            ClientSize = new Size(400, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Label question = new Label();
            question.Text = CUtils.Translate("Why do you want to uninstall the program?");
            question.SetBounds(12, 12, 376, 20);
            reason.DropDownStyle = ComboBoxStyle.DropDownList;
            reason.Items.AddRange(new object[] { CUtils.Translate("It does not do what I need"), CUtils.Translate("It is hard to use"),
                CUtils.Translate("It does not open my videos"), CUtils.Translate("I found another program"), CUtils.Translate("Other") });
            // Preselecting the first reason keeps reason.Text from being empty when Send is
            // pressed without a choice.
            reason.SelectedIndex = 0;
            reason.SetBounds(12, 36, 376, 22);
            comment.Multiline = true;
            comment.SetBounds(12, 66, 376, 110);
            Button send = new Button();
            send.Text = CUtils.Translate("Send");
            send.SetBounds(232, 185, 75, 25);
            // The answer is written before DialogResult is set, so if the write throws, the form
            // stays open instead of closing with OK.
            send.Click += delegate { SaveAnswer(); DialogResult = DialogResult.OK; };
            Button cancel = new Button();
            cancel.Text = CUtils.Translate("Cancel");
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(313, 185, 75, 25);
            Controls.AddRange(new Control[] { question, reason, comment, send, cancel });
            // CancelButton lets Escape close the form without saving.
            CancelButton = cancel;
        }

        /// <summary>
        /// Appends one tab-separated record per answer: the local time in the sortable "s" format,
        /// the reason text and the comment, ending with a newline. Line breaks in the comment
        /// become spaces so each answer stays on a single line. CreateDirectory does nothing when
        /// the folder already exists, so repeated answers collect in the same file.
        /// </summary>
        void SaveAnswer()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VideoCutter");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "uninstall-answers.txt"),
                DateTime.Now.ToString("s") + "\t" + reason.Text + "\t" + comment.Text.Replace("\r\n", " ") + Environment.NewLine);
        }
    }
}
