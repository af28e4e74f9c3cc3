using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Web_Client.Tests
{
    /// <summary>
    /// Each test keeps its bookmarks and settings in a new folder, never the user's own.
    /// </summary>
    public abstract class FreshConfig
    {
        protected FreshConfig()
        {
            string folder = Path.Combine(Path.GetTempPath(), "web_client_test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }

        protected static string BookmarkFile
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/WEB Client/bookmark.ini"; }
        }
    }

    internal static class Modal
    {
        /// <summary>
        /// Runs action; each window that it opens modally, a message box too, is handed in turn to
        /// the next answer, from a timer that ticks inside the modal loop.
        /// </summary>
        public static void Answer(Action action, params Action<Form>[] answers)
        {
            var seen = new List<Form>();
            foreach (Form form in Application.OpenForms)
                seen.Add(form);
            int next = 0;
            Exception failure = null;
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && !seen.Contains(form) && next < answers.Length)
                    {
                        seen.Add(form);
                        try { answers[next++](form); }
                        catch (Exception ex) { failure = failure ?? ex; form.Close(); }
                        break;
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            if (failure != null)
                throw failure;
            Assert.Equal(answers.Length, next);
        }

        /// <summary>An answer that checks a message box's text and closes it with OK.</summary>
        public static Action<Form> Message(string expected)
        {
            return box =>
            {
                var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Equal(expected, (string)text.GetValue(box));
                box.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>Opens the node's context menu, as a right click does, and clicks an item.</summary>
        public static void ClickMenu(TreeViewControl tree, TreeNode node, string item, params Action<Form>[] answers)
        {
            tree.SelectedNode = node;
            tree.CreateContextMenu();
            MenuItem menuItem = tree.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == item);
            Answer(() => menuItem.PerformClick(), answers);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Types into the named boxes, in the order given, then clicks OK.</summary>
        public static void Fill(Form dialog, params string[] boxesAndTexts)
        {
            for (int i = 0; i < boxesAndTexts.Length; i += 2)
                Find<TextBox>(dialog, boxesAndTexts[i]).Text = boxesAndTexts[i + 1];
            Find<Button>(dialog, "buttonOK").PerformClick();
        }
    }
}
