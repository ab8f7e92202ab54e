using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ProactionDB;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProActionDBE.Tests
{
    /// <summary>
    /// Drives the program's forms as a user does: menu items and buttons are clicked through
    /// their private fields, and the modal forms that open (message boxes, dialogs, file dialogs)
    /// are answered in turn by a timer running inside their modal loop.
    /// </summary>
    internal static class Ui
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        private static readonly HashSet<Form> answered = new HashSet<Form>();
        private static Timer timer;

        /// <summary>The text of every modal form answered, message boxes by their message.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Each answer runs once, on the next modal form that opens. The timer is let go while an
        /// answer runs, so an answer may open further dialogs and queue answers for them.
        /// </summary>
        public static void Answer(params Action<Form>[] next)
        {
            foreach (Action<Form> answer in next) answers.Enqueue(answer);
            if (timer != null || answers.Count == 0) return;
            Timer tick = timer = new Timer { Interval = 100 };
            tick.Tick += (s, e) =>
            {
                foreach (Form form in OpenForms())
                {
                    if (!form.Modal || !form.Visible || answered.Contains(form)) continue;
                    answered.Add(form);
                    Messages.Add(MessageText(form));
                    tick.Dispose();
                    timer = null;
                    answers.Dequeue()(form);
                    Answer();
                    return;
                }
            };
            tick.Start();
        }

        /// <summary>Closes the form with this result, as its button would.</summary>
        public static Action<Form> Press(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        /// <summary>Types a path in a file dialog and presses Open or Save.</summary>
        public static Action<Form> Pick(string path)
        {
            return form =>
            {
                Button button = null;
                foreach (Control control in form.Controls)
                {
                    if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown) control.Text = path;
                    if (control is Button && (control.Text == "Open" || control.Text == "Save")) button = (Button)control;
                }
                button.PerformClick();
            };
        }

        /// <summary>Sets a form's controls by field name (text boxes, combo boxes, numbers, radio buttons), then clicks a button.</summary>
        public static Action<Form> Fill(string button, params object[] nameValuePairs)
        {
            return form =>
            {
                for (int i = 0; i < nameValuePairs.Length; i += 2)
                {
                    object control = Field<object>(form, (string)nameValuePairs[i]);
                    object value = nameValuePairs[i + 1];
                    if (control is NumericUpDown) ((NumericUpDown)control).Value = Convert.ToDecimal(value);
                    else if (control is RadioButton) ((RadioButton)control).Checked = (bool)value;
                    else ((Control)control).Text = value.ToString();
                }
                Click(form, button);
            };
        }

        public static string MessageText(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", Any);
            return text != null ? (string)text.GetValue(form) : form.Text;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            try { return owner.GetType().GetMethod(method, Any).Invoke(owner, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Clicks a menu item, tool bar button or button held in the named field.</summary>
        public static void Click(object owner, string name)
        {
            object item = Field<object>(owner, name);
            if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
            else ((Button)item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Opens the main window as the start does (Load runs) with these arguments.</summary>
        public static MainForm Start(string openFileName = "", string uploadFileName = "")
        {
            Program.openFileName = openFileName;
            Program.uploadFileName = uploadFileName;
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static List<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms) forms.Add(form);
            return forms;
        }
    }
}
