using System;
using System.Reflection;
using System.Windows.Forms;

namespace PokerTools.Tests
{
    /// <summary>
    /// Reaches a form's private fields and handlers, and works the modal dialog that a handler opens.
    /// </summary>
    public class FormDriver
    {
        public delegate void DialogCheck(Form dialog);

        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private DialogCheck check;
        private Timer timer = new Timer();
        private int formsBefore;
        private Exception failure;

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, Members).GetValue(target);
        }

        public static void Call(object target, string name, params object[] args)
        {
            try
            {
                target.GetType().GetMethod(name, Members).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Calls a handler that shows a modal dialog; once the dialog is up, check runs on it and
        /// the dialog is closed, so the handler returns.
        /// </summary>
        public static void WithDialog(object target, string handler, object[] args, DialogCheck check)
        {
            FormDriver driver = new FormDriver();
            driver.check = check;
            driver.formsBefore = Application.OpenForms.Count;
            driver.timer.Interval = 100;
            driver.timer.Tick += new EventHandler(driver.Tick);
            driver.timer.Start();
            Call(target, handler, args);
            driver.timer.Stop();
            if (driver.failure != null)
                throw driver.failure;
        }

        private void Tick(object sender, EventArgs e)
        {
            if (Application.OpenForms.Count <= formsBefore)
                return;
            timer.Stop();
            Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
            try
            {
                check(dialog);
            }
            catch (Exception ex)
            {
                failure = ex;
            }
            if (dialog.Visible)
                dialog.Close();
        }
    }
}
