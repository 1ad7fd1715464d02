// The small windows the log window opens: a yes/no confirm, a saved note and the server state.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace RMServerLog
{
    /// <summary>
    /// Modal yes/no box: the caller reads ShowDialog's result, since setting DialogResult also
    /// closes a window opened with ShowDialog.
    /// </summary>
    public class Confirm : Window
    {
        /// <summary>
        /// Empty by default and public, so the caller can put a line of its own above the fixed
        /// question in Label1.
        /// </summary>
        public Label Label0 = new Label { FontSize = 20, HorizontalAlignment = HorizontalAlignment.Center, Content = "" };
        public Label Label1 = new Label { FontSize = 20, HorizontalAlignment = HorizontalAlignment.Center, Content = "确定清空日志吗" };

        public Confirm()
        {
            Title = "确认";
            SizeToContent = SizeToContent.WidthAndHeight;
            var ok = new Button { Content = "确定", MinWidth = 80, Margin = new Thickness(8) };
            var cancel = new Button { Content = "取消", MinWidth = 80, Margin = new Thickness(8) };
            ok.Click += (s, e) => DialogResult = true;
            cancel.Click += (s, e) => DialogResult = false;
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            var panel = new StackPanel { Margin = new Thickness(16) };
            panel.Children.Add(Label0);
            panel.Children.Add(Label1);
            panel.Children.Add(buttons);
            Content = panel;
        }
    }

    /// <summary>
    /// Plain notice with one button; it returns no result, and the button just closes it.
    /// </summary>
    public class SaveOK : Window
    {
        public SaveOK()
        {
            Title = "保存";
            SizeToContent = SizeToContent.WidthAndHeight;
            var ok = new Button { Content = "确定", MinWidth = 80, Margin = new Thickness(8) };
            ok.Click += (s, e) => Close();
            var panel = new StackPanel { Margin = new Thickness(16) };
            panel.Children.Add(new Label { FontSize = 20, Content = "保存成功" });
            panel.Children.Add(ok);
            Content = panel;
        }
    }

    // Shows the server state the owner window last got from Redis, refreshed every second.
    public class SvrStatus : Window
    {
        private readonly TextBlock m_text = new TextBlock { FontSize = 18, Margin = new Thickness(16) };
        private readonly DispatcherTimer m_timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };

        public SvrStatus()
        {
            Title = "服务端";
            Width = 600;
            Height = 500;
            Content = new ScrollViewer { Content = m_text };
            // The first Refresh runs on Loaded so the text shows at once instead of after one
            // second; stopping on Closed ends the ticks of a window that is gone.
            m_timer.Tick += (s, e) => Refresh();
            Loaded += (s, e) => { Refresh(); m_timer.Start(); };
            Closed += (s, e) => m_timer.Stop();
        }

        private void Refresh()
        {
            // Without a MainWindow owner nothing is read and the text stays empty, so the opener
            // must set Owner before showing it.
            if (!(Owner is MainWindow main))
                return;
            // Reads m_svr_infos under MainWindow's m_lock_svr_infos, which guards it only against
            // writers that take the same lock.
            lock (main.m_lock_svr_infos)
            {
                m_text.Text = main.m_svr_infos == null ? "N/A" : main.m_svr_infos.ToString();
            }
        }
    }
}
