// Stand-in of GP's client, desktop: the Shell shows the form a registered factory makes for a note
// window, and the user's actions on that Windows Forms window and its message boxes, typed.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Shell;

namespace GpClient
{
    public partial class Client
    {
        private Form desktopForm;
        private static Timer answerer;

        /// <summary>What the Shell does when it opens Form_Note_N (or Manufacturing's MfgNotesN): the registered factory's form, if it makes one, is shown.</summary>
        private void ShowDesktopForm(int number, string name = "Form_Note_", short productId = 0, short firstFormId = 0)
        {
            desktopForm = DexFormFactory.CreateForm(name + number, DexWindowType.Modeless, productId, (short)(firstFormId + number), (short)number);
            if (desktopForm != null) desktopForm.Show();
            if (answerer == null)
            {
                answerer = new Timer { Interval = 50 };
                answerer.Tick += AnswerMessageBox;
                answerer.Start();
            }
        }

        /// <summary>The user's actions on the Enhanced Notes window; false for a command that is not one.</summary>
        private bool Desktop(string verb, string text)
        {
            switch (verb)
            {
                case "category": Pick("Category", text); break;
                case "subcategory": Pick("Subcategory", text); break;
                case "filter": Pick("CategoryFilter", text); break;
                case "subfilter": Pick("SubcategoryFilter", text); break;
                case "subject": Find<TextBox>("Subject").Text = text; break;
                case "email": Find<CheckBox>("Email").Checked = true; break;
                case "assign":
                    Find<CheckBox>("Assign").Checked = true;
                    var assignee = Find<ComboBox>("Assignee");
                    assignee.SelectedItem = assignee.Items.Cast<object>().First(i => i.ToString() == text || Equals(i.GetType().GetProperty("Id").GetValue(i), text));
                    break;
                case "due":
                    Find<CheckBox>("UseDueDate").Checked = true;
                    Find<DateTimePicker>("DueDate").Value = DateTime.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case "edit":
                    var words = text.Split(new[] { ' ' }, 2);
                    Line(words[0]);
                    Find<Button>("Edit").PerformClick();
                    Find<TextBox>("LineText").Text = words.Length > 1 ? words[1] : string.Empty;
                    break;
                case "save": Find<Button>("Save").PerformClick(); break;
                case "remove":
                    Line(text);
                    Find<Button>("Delete").PerformClick();
                    break;
                case "history":
                    foreach (ListViewItem item in Find<ListView>("History").Items)
                        GpHost.Show(item.Tag + ": " + string.Join(" | ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
                    break;
                default:
                    return false;
            }
            return true;
        }

        private T Find<T>(string name) where T : Control
        {
            var control = desktopForm == null || desktopForm.IsDisposed ? null : desktopForm.Controls.Find(name, true).OfType<T>().FirstOrDefault();
            if (control == null) throw new InvalidOperationException("the Enhanced Notes window is not open");
            return control;
        }

        private void Pick(string list, string text)
        {
            var combo = Find<ComboBox>(list);
            combo.SelectedItem = combo.Items.Cast<object>().First(i => i.ToString() == text);
        }

        private void Line(string number)
        {
            var history = Find<ListView>("History");
            history.Items.Cast<ListViewItem>().First(i => i.Tag.ToString() == number).Selected = true;
            Application.DoEvents();
        }

        /// <summary>A message box waits for the user: its text is put to them and the button they name is clicked.</summary>
        private void AnswerMessageBox(object sender, EventArgs e)
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null) return;
            answerer.Stop();
            var field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            var buttons = box.Controls.OfType<Button>().OrderBy(b => b.Left).ToList();
            var answer = GpHost.Prompt((field != null ? field.GetValue(box) : box.Text) + " [" + string.Join(", ", buttons.Select((b, i) => (i + 1) + " " + b.Text)) + "]");
            int number;
            var chosen = answer == null ? buttons.Last()
                : int.TryParse(answer.Trim(), out number) && number >= 1 && number <= buttons.Count ? buttons[number - 1]
                : buttons.FirstOrDefault(b => b.Text.Equals(answer.Trim(), StringComparison.OrdinalIgnoreCase));
            if (chosen != null) chosen.PerformClick();
            answerer.Start();
        }
    }
}
