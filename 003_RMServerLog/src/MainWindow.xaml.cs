/*
 * Runs the main window of a log viewer that receives log lines from a game server over UDP, shows
 * them in a filtered grid and keeps them on disk as CSV. The constructor loads Config/Config.xml
 * and then starts background loops that sample PC performance and keep an InfluxDB client alive.
 * OnLoad then starts the UDP client, the timers for heartbeat/login, server performance display
 * and periodic backup, and a thread that subscribes to Redis channels. Each ServerLogNotify
 * becomes a LogDataItem in Total_DataList, and UpdateUI rebuilds Filter_DataList (bound to the
 * grid) from Total_DataList or History_DataList through the shared FilterRule, so the filter
 * buttons, checkboxes and searches set rule fields and then call UpdateUI. Log sub types 997, 998
 * and 999 trigger backup flushes, list clearing, game mode and named saves, and a search box with
 * a suggestion popup builds a regex pattern from '|'-separated keywords.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.Xml;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.ComponentModel;
using Catel.Collections;
using DotNetty.Buffers;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;
using Microsoft.Win32;
using StackExchange.Redis;
using System.Windows.Threading;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using InfluxDB.Client;


namespace RMServerLog
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Bound as the grid's ItemsSource in CustomInit; UpdateUI clears and refills it, and
        /// OnServerLogNotify appends to it directly only in real-time mode.
        /// </summary>
        private ObservableCollection<LogDataItem> Filter_DataList = new ObservableCollection<LogDataItem>();        //每次筛选后的
        /// <summary>
        /// Filled by LoadHistoryLog through ParseLogCSV; its rows are numbered from 1 via
        /// history_log_index and are shown only while rule.load_type is not Log_RealTime.
        /// </summary>
        private ObservableCollection<LogDataItem> History_DataList = new ObservableCollection<LogDataItem>();        //从日志文件中加载的数据
        /// <summary>
        /// Holds every log received since the last ClearList; GetLogContent and
        /// GetLogContentByIndex read it by position, so currentBackUpLineIndex is an index into
        /// this list.
        /// </summary>
        private ObservableCollection<LogDataItem> Total_DataList = new ObservableCollection<LogDataItem>();           //所有的
        
        /// <summary>
        /// Static, so the same timer object is shared by every MainWindow instance; CustomInit
        /// attaches SendHeatBeat to it with a one-second interval.
        /// </summary>
        private static DispatcherTimer readDataTimer = new DispatcherTimer();
        private static readonly HttpClient m_client = new HttpClient();

        /// <summary>
        /// Gets one chart point per server log line that carries an fps value; each point also
        /// stores its local time string under the custom key X_Time_Str, which SaveSeriesDataToCSV
        /// reads back.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Series AverageFpsSeries = new System.Windows.Forms.DataVisualization.Charting.Series();

        LogManager m_logMgr = LogManager.Instance;
        /// <summary>
        /// Created in CustomInit; ResisterEvent registers the UDP, display and protocol handlers on
        /// it, so it must exist before that call.
        /// </summary>
        private INotifier notifier;
        /// <summary>
        /// Its CurentLogCount is set to the number of rows shown after each rebuild in UpdateUI and
        /// after each real-time append.
        /// </summary>
        public LogCount log_count;
        /// <summary>
        /// Incremented once per received server log and reset to 0 by ClearList, so the first log
        /// after a clear gets num 1.
        /// </summary>
        public int realtime_log_index;
        /// <summary>
        /// Reset to 0 by LoadHistoryLog; ParseLogCSV increments it only after a line parsed fully,
        /// so skipped bad lines leave no gaps in num.
        /// </summary>
        public int history_log_index;

        /// <summary>
        /// DotNetty channel set by OnUDPConnectEvent; while it is null SendProto drops every
        /// message, and CustomInit starts the UDP client only when it is still null.
        /// </summary>
        public IChannel udpclient = null;
        /// <summary>
        /// Server host, replaced by the serverip value in LoadConfig; RedisThread connects to port
        /// 6379 on this host.
        /// </summary>
        string ipAddr = "127.0.0.1";
        /// <summary>
        /// Target of every UDP packet sent by SendProto; LoadConfig rebuilds it with the configured
        /// address and keeps port 62103.
        /// </summary>
        public IPEndPoint RMSERVER_RP = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 62103);
        /// <summary>
        /// Root for the CSV log folder, the FPS log folder and the DB match-event folder; it is
        /// relative, so it resolves against the current directory, which the constructor sets to
        /// the application base directory.
        /// </summary>
        public string m_SavePath = "./";

        /// <summary>
        /// Team strings used in saved file names; UpdateSchoolAndTeamName overwrites them from a
        /// sub type 999 log or puts these same defaults back.
        /// </summary>
        public string schoolNameRed = "红方学校";
        public string teamNameRed = "红队";
        public string schoolNameBlue = "蓝方学校";
        public string teamNameBlue = "蓝队";
        /// <summary>
        /// Appended to the window title, so the title shows the time at which the window object was
        /// created.
        /// </summary>
        public string version = " versiion "+DateTime.Now.ToString();

        /// <summary>
        /// Client id sent as a byte in the login request, the heartbeat and every packet header;
        /// LoadConfig keeps it in the range 150..155.
        /// </summary>
        public int RMlogUserid = 150;
        /// <summary>
        /// Set to LOGIN_STATUS_LOGINED by a login ack with result 0 and to
        /// LOGIN_STATUS_DISCONNECTED after more than five heartbeat ticks without an ack; in any
        /// state other than logged in, SendHeatBeat sends a login request instead of a heartbeat.
        /// </summary>
        public int LoginStatus = 0;
        public const int LOGIN_STATUS_NORMAL = 0;
        public const int LOGIN_STATUS_LOGINED = 1;
        public const int LOGIN_STATUS_DISCONNECTED = 2;
        /// <summary>
        /// Counts heartbeat timer ticks since the last heartbeat or login ack; SendHeatBeat adds 1
        /// per tick and both acks reset it to 0.
        /// </summary>
        public float offlineTimeCount = 0.0f;

        /// <summary>
        /// Buffer of decoded Redis match events for the current scene; cleared on Event_Scene_Init
        /// and again after it has been written to disk on Event_Scene_Leave_Battle; the Redis
        /// callback touches it only under m_lock_match_events.
        /// </summary>
        private List<string> m_match_events = new List<string>();
        private object m_lock_match_events = new object();
        /// <summary>
        /// Latest svr_info JSON object, written by the Redis subscription callback and read by
        /// ShowServerPerformance on the UI thread; both sides hold m_lock_svr_infos while touching
        /// it.
        /// </summary>
        public dynamic m_svr_infos = null;
        public object m_lock_svr_infos = new object();

        /// <summary>
        /// Ticks every 100 ms to copy the latest server figures into the QPS, RPS and FPS labels.
        /// </summary>
        private DispatcherTimer readServerPerformDataTimer = new DispatcherTimer();

        private int serverFpsLowCount = 0;

        /// <summary>
        /// Relative path, resolved against the current directory that the constructor sets to
        /// AppContext.BaseDirectory just before LoadConfig reads it.
        /// </summary>
        private const string ConfigPath = "Config/Config.xml";
        /// <summary>
        /// Mirrors of the four level checkboxes; UpdateUI copies them into rule before every
        /// rebuild, so the filter always uses the current checkbox states.
        /// </summary>
        public bool m_checkbox_state_errorrr = true;
        public bool m_checkbox_state_warning = true;
        public bool m_checkbox_state_success = true;
        public bool m_checkbox_state_normall = true;
        /// <summary>
        /// Shared filter state (mode, source type, log_id, keywords, load type, checkbox states and
        /// reverse search); it is created in CustomInit, so every handler that touches it relies on
        /// OnLoad having run.
        /// </summary>
        public FilterRule rule;
        /// <summary>
        /// Palette keyed 0..16; rows use keys 0..15 from their colorid, and keys 10, 12 and 16 also
        /// color the server FPS label.
        /// </summary>
        private Dictionary<int, SolidColorBrush> colorBrushs = new Dictionary<int, SolidColorBrush>();


        //====================Backup Log====================//
        public const long MaxFileSize = 2 * 1024 * 1024 * 1024L; //2 * 1024 * 1024 * 1024由于 int 溢出，被解释为 -2147483648L。
        /// <summary>
        /// Suffix of the current backup file name; WriteLogWithIndex raises it while the file with
        /// that suffix is larger than MaxFileSize, and no shown code lowers it.
        /// </summary>
        private int currentBackUpLogIndex = 1;
        /// <summary>
        /// Position in Total_DataList of the first row not yet appended to the backup file;
        /// ClearList resets it to 0 together with the list.
        /// </summary>
        private int currentBackUpLineIndex = 0;  //这才是控制只保存本次update后的信息的index
        /// <summary>
        /// Fires every three seconds and calls WriteLogWithIndex, so at most about three seconds of
        /// rows are missing from the backup file at any time.
        /// </summary>
        private DispatcherTimer backUpDayLogSaveTimer = new DispatcherTimer();
        //==================================================//

        private float m_game_speed = 1f;

        /// <summary>
        /// Raised through OnPropertyChanged so XAML bindings against this window (it is its own
        /// DataContext) refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills name with the calling member when no argument is given;
        /// SearchKeywords passes its name explicitly.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }


        //=====================Upload tech data to Influxdb==================//
        public InfluxDBClient m_influxClient;
        /// <summary>
        /// Null while InfluxDB is unreachable; the reconnect loop in the constructor sets it only
        /// after a successful ping and clears it on every failure.
        /// </summary>
        public WriteApi m_InfluxDBwriteApi = null;
        /// <summary>
        /// Both are read from the config file by LoadConfig, which runs before the reconnect loop
        /// that uses them is started.
        /// </summary>
        private string InfluxDB_URL;
        private string InfluxDB_Token;

        //===================================================================//

        // 为实现弹出框loation大小
        private readonly string configPath;
        /// <summary>
        /// Suggestion texts in display order, loaded from SearchConfig.txt;
        /// ProcessSuggestionWhenSearch moves used entries to the front and SaveSuggestionsToFile
        /// writes the list back in that order.
        /// </summary>
        private readonly List<string> allSuggestions = new List<string>();
        /// <summary>
        /// ItemsSource of suggestionListBox; RefreshFiltered refills it from allSuggestions.
        /// </summary>
        private readonly ObservableCollection<string> filtered = new ObservableCollection<string>(); // 用于显示
        // 公共可绑定输入属性
        private string _searchKeywords = string.Empty;
        /// <summary>
        /// Raises PropertyChanged only when the value really changes, so a binding that writes back
        /// the same text does not trigger another round of notifications.
        /// </summary>
        public string SearchKeywords
        {
            get => _searchKeywords;
            set
            {
                if (_searchKeywords == value) return;
                _searchKeywords = value;
                OnPropertyChanged(nameof(SearchKeywords));
            }
        }
        /// <summary>
        /// Order matters here: the working directory is fixed before the relative config path is
        /// read, and LoadConfig, which throws when the file is missing and so aborts construction,
        /// supplies the InfluxDB URL and token before the reconnect loop below reads them.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // 设置 DataContext 供 XAML 绑定使用
            this.DataContext = this;

            Environment.CurrentDirectory = AppContext.BaseDirectory;
            // Raises the whole process, including the background loops started below, to the
            // real-time priority class.
            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.RealTime;
            LoadConfig(ConfigPath);

            // 为实现弹出框loation大小
            configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SearchConfig.txt");
#region KeyWords
            // The popup list shows the filtered collection; Loaded fills it from the file later,
            // because the popup sizing uses searchBox's actual size, which exists only after
            // layout.
            suggestionListBox.ItemsSource = filtered;

            this.Loaded += MainWindow_Loaded;
#endregion

            // Background loop that never ends: once per second it hands this window to
            // PCMonitorService to record PC performance to CSV, and it stops only when the process
            // exits.
            Task.Run(() =>
            {
                while (true)
                {
                    Thread.Sleep(1000);
                    PCMonitorService.RecordPcPerformanceToCSV(this);
                }
            }
            );

            // F5 pressed in the window toggles the game speed through HandleF5Hotkey.
            this.KeyDown += OnKeyDownHandler;

            // Keys 0..15 form the row palette used by OnMessageLoadingRow; key 16 (yellow) is used
            // only for the middle FPS band.
            colorBrushs.Add(0, new SolidColorBrush(System.Windows.Media.Colors.Black));
            colorBrushs.Add(1, new SolidColorBrush(System.Windows.Media.Colors.DarkBlue));
            colorBrushs.Add(2, new SolidColorBrush(System.Windows.Media.Colors.DarkGreen));
            colorBrushs.Add(3, new SolidColorBrush(System.Windows.Media.Colors.DarkCyan));
            colorBrushs.Add(4, new SolidColorBrush(System.Windows.Media.Colors.DarkRed));
            colorBrushs.Add(5, new SolidColorBrush(System.Windows.Media.Colors.DarkMagenta));
            colorBrushs.Add(6, new SolidColorBrush(System.Windows.Media.Colors.DarkOrange));
            colorBrushs.Add(7, new SolidColorBrush(System.Windows.Media.Colors.Gray));
            colorBrushs.Add(8, new SolidColorBrush(System.Windows.Media.Colors.DarkGray));
            colorBrushs.Add(9, new SolidColorBrush(System.Windows.Media.Colors.Blue));
            colorBrushs.Add(10, new SolidColorBrush(System.Windows.Media.Colors.Green));
            colorBrushs.Add(11, new SolidColorBrush(System.Windows.Media.Colors.Cyan));
            colorBrushs.Add(12, new SolidColorBrush(System.Windows.Media.Colors.Red));
            colorBrushs.Add(13, new SolidColorBrush(System.Windows.Media.Colors.Magenta));
            colorBrushs.Add(14, new SolidColorBrush(System.Windows.Media.Colors.DarkOrange));
            colorBrushs.Add(15, new SolidColorBrush(System.Windows.Media.Colors.White));
            colorBrushs.Add(16, new SolidColorBrush(System.Windows.Media.Colors.Yellow));

            //===================influxdb===================//
            _ = Task.Run(async () =>
            {
                // While the client answers ping, the loop rechecks every second; when the client
                // is null or ping fails, it disposes the old client, clears the write API, builds
                // a new client and pings it, exposing a write API only on success and otherwise
                // waiting 3 s before the next try.
                while (true)
                {
                    try
                    {
                        // 如果客户端为空或 ping 不通，要重连
                        bool needReconnect = (m_influxClient == null);
                        if (!needReconnect)
                        {
                            bool ok = await m_influxClient.PingAsync();
                            needReconnect = !ok;
                        }

                        if (needReconnect)
                        {
                            // 释放旧的
                            m_influxClient?.Dispose();
                            // Cleared together with the old client so the field does not keep a
                            // write API of a disposed client.
                            m_InfluxDBwriteApi = null;

                            // 用配置中的地址与令牌创建客户端
                            m_influxClient = new InfluxDBClient(InfluxDB_URL, InfluxDB_Token);

                            // 检查是否有效
                            bool valid = await m_influxClient.PingAsync();
                            if (valid)
                            {
                                System.Console.WriteLine("InfluxDB 重连成功！");
                                // The write API is taken only after a successful ping, so a
                                // non-null m_InfluxDBwriteApi means the latest connection attempt
                                // passed its ping.
                                m_InfluxDBwriteApi = m_influxClient.GetWriteApi();
                            }
                            else
                            {
                                m_influxClient.Dispose();
                                m_influxClient = null;
                                System.Console.WriteLine("InfluxDB Ping 失败，将在 3 秒后重试。");
                                await Task.Delay(3000);
                            }
                        }
                        else
                        {
                            // 连接仍然正常，等待后再检查
                            await Task.Delay(1000);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any throw from construction or ping lands here; the client and write API
                        // are dropped and the loop retries after 3 s.
                        System.Console.WriteLine("InfluxDB 连接出现错误: " + ex.Message + "。将在 3 秒后重试。");
                        m_influxClient?.Dispose();
                        m_influxClient = null;
                        m_InfluxDBwriteApi = null;
                        await Task.Delay(3000);
                    }
                }
            });
            //============================================//
        }
        /// <summary>
        /// Runs after layout, when searchBox has its actual size, so suggestion loading and popup
        /// sizing happen here instead of in the constructor.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            LoadSuggestionsFromFile(); // 读取用户历史 suggestion
            UpdatePopupSizeAndOffset();
        }

        /// <summary>
        /// A press outside the search box and its popup drops keyboard focus, which in turn lets
        /// SearchBox_LostFocus close the popup; both the routed source and the element under the
        /// mouse are tested because the popup content lives in its own visual tree.
        /// </summary>
        private void Root_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // 整个窗口范围内检测
            var src = e.Source as DependencyObject;
            bool insideTextBox = IsInsideElement(src, searchBox);
            bool insidePopup = IsInsidePopup(src, suggestionPopup);

            var direct = Mouse.DirectlyOver as DependencyObject;
            bool insideDirectPopup = IsInsidePopup(direct, suggestionPopup);
            bool insideDirectTextbox = IsInsideElement(direct, searchBox);

            bool isInSearchArea = insideTextBox || insidePopup || insideDirectPopup || insideDirectTextbox;

            if (!isInSearchArea)
            {
                Keyboard.ClearFocus();
            }
        }
        /// <summary>
        /// Rebuilds allSuggestions from SearchConfig.txt: lines are trimmed, blank lines and lines
        /// that are blank once their &lt;--...--&gt; segments are removed are skipped, and exact
        /// case-sensitive duplicates keep only their first occurrence. A missing file leaves the
        /// list empty. Example: the lines "err", " err " and "&lt;--x--&gt;" give the single entry
        /// "err".
        /// </summary>
        private void LoadSuggestionsFromFile()
        {
            allSuggestions.Clear();
            if (File.Exists(configPath))
            {
                var lines = File.ReadAllLines(configPath)
                    .Select(l => l?.Trim())
                    .Where(l => !string.IsNullOrEmpty(l));
                foreach (var l in lines)
                {
                    // 去掉分隔符后为空的行跳过
                    if (!string.IsNullOrWhiteSpace(RemoveDelimitersRegex(l)))
                    {
                        // 避免重复加入相同文字（去重）
                        if (!allSuggestions.Contains(l))
                        {
                            allSuggestions.Add(l);
                        }
                    }
                }
            }
            suggestionPopup.PlacementTarget = searchBox;
            // 刷新筛选列表给 popup 使用
            RefreshFiltered();
        }

        /// <summary>
        /// Overwrites SearchConfig.txt with allSuggestions in its current order, most recently used
        /// first after ProcessSuggestionWhenSearch; a write failure is only printed.
        /// </summary>
        private void SaveSuggestionsToFile()
        {
            try
            {
                // 直接覆盖写回
                File.WriteAllLines(configPath, allSuggestions);
            }
            catch (Exception ex)
            {
                Console.WriteLine("保存 SearchConfig 失败: " + ex.Message);
            }
        }
        /// <summary>
        /// Copies every suggestion into the bound collection in allSuggestions order.
        /// </summary>
        private void RefreshFiltered()
        {
            var text = searchBox.Text ?? string.Empty;
            filtered.Clear();
            foreach (var s in allSuggestions)
                filtered.Add(s);
        }
        /// <summary>
        /// Sizes the list from searchBox: width is 1.6 times the box width with a floor of 100,
        /// height is 8 times the box height with a floor of 80. Example: a 250x24 box gives a
        /// 400x192 list, while a 50x8 box gives 100x80. It returns early if any of the three
        /// controls does not exist yet.
        /// </summary>
        private void UpdatePopupSizeAndOffset()
        {
            // 使用 searchBox 的宽高来驱动弹窗的宽高
            if (searchBox == null || suggestionPopup == null || suggestionListBox == null) return;

            double sbWidth = searchBox.ActualWidth;
            double sbHeight = searchBox.ActualHeight;

            // 给 popup 一个最小宽度、并与 searchBox 成比例
            double popupWidth = Math.Max(100, sbWidth * 1.6); // 1.6 倍搜索框宽度，最小 100
            double popupHeight = Math.Max(80, sbHeight * 8);  // 8 倍搜索框高度，最小 80

            suggestionListBox.Width = popupWidth;
            suggestionListBox.Height = popupHeight;

            // 使 Popup 的 PlacementTarget 被指向 searchBox
            suggestionPopup.PlacementTarget = searchBox;
        }

        /// <summary>
        /// Opens the popup only when there is at least one suggestion; StaysOpen keeps it from
        /// closing on outside clicks by itself, which leaves closing to LostFocus, Escape and the
        /// close button.
        /// </summary>
        private void SearchBox_GotFocus(object sender, RoutedEventArgs e)
        {
            Console.WriteLine(" IS OK Got Foocus!!");
            // 获得焦点 -> 展示弹窗并使其可交互
            RefreshFiltered();
            UpdatePopupSizeAndOffset();
            suggestionPopup.IsOpen = (filtered.Count > 0);

            // StaysOpen=true 允许弹窗保持打开并且不会因失焦自动关闭
            if (suggestionPopup.IsOpen)
            {
                suggestionPopup.StaysOpen = true;
            }
        }
        private void btnClosePopup_Click(object sender, RoutedEventArgs e)
        {
            suggestionPopup.IsOpen = false;
        }

        /// <summary>
        /// Keeps the popup open when the new focus is inside the search box or popup, or when the
        /// mouse is over either of them; otherwise it queues the close on the dispatcher and also
        /// resets StaysOpen, which SearchBox_GotFocus sets again on the next reopen.
        /// </summary>
        private void SearchBox_LostFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            System.Console.WriteLine(" IS OK Lost Foocus!!");
            // 检测新焦点元素是否位于 searchBox 或 popup.Child 之下
            var newFocusDO = e.NewFocus as DependencyObject;
            bool inSearchBoxSubtree = IsInsideElement(newFocusDO, searchBox);
            bool inPopup = IsInsidePopup(newFocusDO, suggestionPopup);
            // 再用当前鼠标悬停的元素判断一次
            var direct = Mouse.DirectlyOver as DependencyObject;
            bool directInPopup = IsInsidePopup(direct, suggestionPopup);
            bool directInSearchBoxSubtree = IsInsideElement(direct, searchBox);

            bool isClickingInsideSearchArea =
                inSearchBoxSubtree ||
                inPopup ||
                directInPopup ||
                directInSearchBoxSubtree;

            if (!isClickingInsideSearchArea)
            {
                // 延后一点关闭，避免当正在执行点击/滚动逻辑时被粗暴关掉
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    suggestionPopup.IsOpen = false;
                    suggestionPopup.StaysOpen = false;
                }), System.Windows.Threading.DispatcherPriority.Background);
            }

        }
        /// <summary>
        /// 安全获取父元素：尝试多种树结构（Visual / Logical / FrameworkElement）
        /// 返回 null 表示没有父（或该元素类型不确定）
        /// </summary>
        private static DependencyObject GetParentSafe(DependencyObject d)
        {
            // The logical parent is tried before the visual one, so a popup's child leads to the
            // Popup itself rather than the separate root of its visual tree; elements created from
            // templates usually have no logical parent, so the visual parent is the fallback.
            if (d == null) return null;
            try
            {
                // 1. FrameworkElement 优先
                if (d is FrameworkElement fe)
                {
                    // fe.Parent 返回逻辑树上的直接逻辑父（如果存在）
                    var logicalParent = fe.Parent;
                    if (logicalParent != null) return logicalParent;

                    // 如果没有逻辑父，再尝试可视树父
                    return VisualTreeHelper.GetParent(fe);
                }
                // 2. Visual / Visual3D
                if (d is System.Windows.Media.Visual v)
                    return VisualTreeHelper.GetParent(v);
                if (d is System.Windows.Media.Media3D.Visual3D v3)
                    return VisualTreeHelper.GetParent(v3);

                // 3. FrameworkContentElement / ContentElement (逻辑树)
                if (d is FrameworkContentElement fce)
                {
                    // 优先尝试 Parent 属性，否则回退到 LogicalTreeHelper
                    var parent = fce.Parent;
                    if (parent != null) return parent;
                    return LogicalTreeHelper.GetParent(fce as DependencyObject);
                }
                if (d is ContentElement ce)
                {
                    return LogicalTreeHelper.GetParent(ce as DependencyObject);
                }

                // 4. 兜底：尝试 LogicalTreeHelper（可能返回 null）
                return LogicalTreeHelper.GetParent(d);
            }
            catch
            {
                // 任何异常都返回 null（避免抛出影响事件循环）
                return null;
            }
        }
        /// <summary>
        /// Walks parent links from d upward and returns true as soon as ancestor is met, counting d
        /// itself; a null d or ancestor gives false, which is what IsInsidePopup gets when the
        /// popup has no child.
        /// </summary>
        private static bool IsDescendantOf(DependencyObject d, DependencyObject ancestor)
        {
            if (d == null || ancestor == null) return false;
            for (var cur = d; cur != null; cur = GetParentSafe(cur))
            {
                if (cur == ancestor) return true;
            }
            return false;
        }
        private static bool IsInsidePopup(DependencyObject d, Popup popup)
        {
            var popupChild = popup?.Child as DependencyObject;
            return IsDescendantOf(d, popupChild);
        }

        private static bool IsInsideElement(DependencyObject d, FrameworkElement element)
        {
            return IsDescendantOf(d, element);
        }

        /// <summary>
        /// Down moves focus into an open, non-empty list and selects the first item; if the
        /// container for item 0 has not been generated yet only the ListBox keeps focus. Escape
        /// closes the popup but leaves focus in the box.
        /// </summary>
        private void SearchBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // 支持键盘上下方向键进入列表
            if (e.Key == Key.Down)
            {
                if (suggestionPopup.IsOpen && suggestionListBox.Items.Count > 0)
                {
                    suggestionListBox.Focus();
                    suggestionListBox.SelectedIndex = 0;
                    var item = (ListBoxItem)suggestionListBox.ItemContainerGenerator.ContainerFromIndex(0);
                    item?.Focus();
                }
            }
            else if (e.Key == Key.Escape)
            {
                suggestionPopup.IsOpen = false;
            }
        }

        // 用户在 ListBox 上点击或回车 -> 提交选择并关闭
        private void SuggestionListBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // 点一次表示选中并关闭
            CommitSelectionFromList();
            // Drops keyboard focus after the commit, which raises SearchBox_LostFocus for the box
            // that CommitSelectionFromList has just focused.
            Keyboard.ClearFocus();
        }

        /// <summary>
        /// Return commits the highlighted item and runs the search; Escape closes the popup and
        /// hands focus back to the box.
        /// </summary>
        private void SuggestionListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                CommitSelectionFromList();
            }
            else if (e.Key == Key.Escape)
            {
                suggestionPopup.IsOpen = false;
                searchBox.Focus();
            }
        }

        /// <summary>
        /// Puts the selected suggestion, with its &lt;--...--&gt; segments removed, into the box,
        /// resets mode and source type to all, then searches. With nothing selected the box text
        /// stays as it is and the search still runs on it. rule must already exist, so this relies
        /// on OnLoad having run.
        /// </summary>
        private void CommitSelectionFromList()
        {
            var selected = suggestionListBox.SelectedItem as string;
            if (!string.IsNullOrEmpty(selected))
            {
                // 将选择的文字写入 searchBox
                searchBox.Text = RemoveDelimitersRegex(selected);
                // 将光标放到末尾
                searchBox.CaretIndex = searchBox.Text.Length;
                // 把焦点还给 searchBox
                searchBox.Focus();
            }
            // 按键盘或鼠标点击后都直接进行查询
            rule.mode = LogMode.Log_AllMode;
            LogRule1.Content = "全部模式";
            rule.type = LogType.Log_All;
            rule.log_id = 0;
            LogRule3.Content = "ALL";
            ToSearch();
        }
        /// <summary>
        /// Keeps the grid on the newest row only while the view was already at the bottom. The old
        /// bottom edge is rebuilt from the deltas, with 5 units of tolerance. Example: old extent
        /// 1000, old offset 700 and old viewport 300 give 1000 + 5 &gt;= 1000, so the last row is
        /// scrolled into view; with an old offset of 600 the sum is 905 and the view stays put.
        /// Changes with no extent or viewport change, such as plain user scrolling, are ignored.
        /// </summary>
        private void ControlScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.ExtentHeight < e.ViewportHeight)
                return;
            if (!(MessageDataGRID.Items.Count > 0))
                return;
            if (e.ExtentHeightChange == 0 && e.ViewportHeightChange == 0)
                return;

            var before = e.ExtentHeight - e.ExtentHeightChange;
            var currentBottomOffset = (e.VerticalOffset - e.VerticalChange) + (e.ViewportHeight - e.ViewportHeightChange);
            if (currentBottomOffset + 5 >= before)
                MessageDataGRID.ScrollIntoView(MessageDataGRID.Items[MessageDataGRID.Items.Count-1]);
        }

        /// <summary>
        /// Shows the earliest selected row (lowest num) in full context: it clears the keywords,
        /// sets the source type to ALL and the mode to all, which rebuilds Filter_DataList, then
        /// scrolls to and selects that row. Level checkboxes and reverse search are left as they
        /// are, so the row can still be filtered out, in which case nothing is selected.
        /// </summary>
        private void JumpToContextMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (MessageDataGRID.SelectedItems.Count == 0)
                return;

            var selectedLines = MessageDataGRID.SelectedItems
                .OfType<LogDataItem>()
                .ToList();
            selectedLines.Sort((a, b) => a.num.CompareTo(b.num));
            var selectOne = selectedLines[0];
            if (selectOne==null)
                return;

            // 1. 清空搜索模块
            LogRule6.Content = string.Empty;
            searchBox.Text = string.Empty;
            // One empty keyword plus an empty pattern is the same cleared state that
            // OnSearchTextChanged sets for a blank box.
            rule.keywords = new string[] { "" };
            rule.keyWordsPattern = "";

            // 2. 重置 loglevel 到 ALL, logmodel到1
            rule.type = LogType.Log_All;
            rule.log_id = 0;
            LogRule3.Content = "ALL";
            SetAllModel();

            // 3. 在下一次渲染循环中跳转
            Dispatcher.BeginInvoke((Action)(() =>
            {
                // Queued at Render priority, so it runs after this handler has returned and the
                // grid has taken in the rebuilt list.
                if (this.Filter_DataList.Contains(selectOne))
                {
                    MessageDataGRID.ScrollIntoView(selectOne);
                    MessageDataGRID.SelectedItem = selectOne;
                }
            }), DispatcherPriority.Render);
        }


        /// <summary>
        /// Copies the selected rows in num order as tab-separated num, local time, server time and
        /// content, one row per LF-terminated line; clipboard errors are printed and otherwise
        /// ignored.
        /// </summary>
        private void CopyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (MessageDataGRID.SelectedItems.Count == 0)
                return;

            // 选中的可能是多行，按照序号排序复制
            var selectedLines = MessageDataGRID.SelectedItems
                .OfType<LogDataItem>()
                .ToList();
            selectedLines.Sort((a, b) => a.num.CompareTo(b.num));
            // 拼接复制内容
            var sb = new System.Text.StringBuilder();
            foreach (var line in selectedLines)
            {
                sb.Append(line.num);
                sb.Append("\t");
                sb.Append(line.local_time);
                sb.Append("\t");
                sb.Append(line.server_time);
                sb.Append("\t");
                sb.Append(line.log_content);
                sb.Append("\n");
            }

            // 使用Clipboard设置文本
            try
            {
                System.Windows.Clipboard.SetDataObject(sb.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Sets the title, touches SingleProcess.singleProcess, then runs CustomInit, which creates
        /// notifier, before ResisterEvent registers handlers on it.
        /// </summary>
        private void OnLoad(object sender, RoutedEventArgs e)
        {
            Title = "RM日志系统" + version;
            SingleProcess sp = SingleProcess.singleProcess;
            CustomInit();
            ResisterEvent();
        }
        /// <summary>
        /// Creates rule, counters and notifier, starts the UDP client if no channel exists, binds
        /// the grid, starts the heartbeat (1 s), server display (100 ms) and backup (3 s) timers
        /// and starts the Redis thread. It is called once from OnLoad; running it again would
        /// attach a second handler to each timer.
        /// </summary>
        void CustomInit()
        {

            log_count = new LogCount();
            rule = new FilterRule();
            rule.mode = LogMode.Log_AllMode;
            rule.type = LogType.Log_All;
            notifier = new Notifier();

            DispatcherTimer updateInputTimer = new DispatcherTimer();
            updateInputTimer.Interval = TimeSpan.FromMilliseconds(20);
            updateInputTimer.Start();

            // Each time the UI dispatcher queue goes idle, OnUpdateEventRunTimer gives
            // MainThreadMsgCenter's loop a turn on the UI thread.
            this.Dispatcher.Hooks.DispatcherInactive += OnUpdateEventRunTimer;

            if (udpclient == null)
            {
                // Started only when no channel exists yet; udpclient itself is assigned later in
                // OnUDPConnectEvent.
                NettyClient.RunUDPClient();
            }
            MessageDataGRID.ItemsSource = Filter_DataList;


            LogRule1.Content = "调试模式";
            LogRule2.Content = "实时日志";
            LogRule3.Content = "ALL";
            // 发送心跳
            readDataTimer.Tick += new EventHandler(SendHeatBeat);
            readDataTimer.Interval = new TimeSpan(0, 0, 0,1);
            readDataTimer.Start();

            // 服务器性能显示定时器
            readServerPerformDataTimer.Tick += new EventHandler(ShowServerPerformance);
            readServerPerformDataTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            readServerPerformDataTimer.Start();

            // 每3秒把新增的日志追加到备份文件
            backUpDayLogSaveTimer.Tick += OnTimeWriteLogWithIndex;
            backUpDayLogSaveTimer.Interval = new TimeSpan(0, 0, 0, 3);
            backUpDayLogSaveTimer.Start();

            // A foreground thread; RedisThread does not return while subscribed, and OnClosed ends
            // the process with Environment.Exit.
            var redisThread = new Thread(this.RedisThread);
            redisThread.Start();
        }
        /// <summary>
        /// One-second tick. offlineTimeCount grows by 1 per tick and any ack resets it. Example:
        /// after the last ack, ticks 1 to 5 still send heartbeats; on tick 6 the count is 6 &gt; 5,
        /// so the status becomes disconnected, the title gets [offline], and from then on each tick
        /// sends a login request until a login ack with result 0 arrives.
        /// </summary>
        void SendHeatBeat(object sender, EventArgs e)
        {
            offlineTimeCount = offlineTimeCount+1;
            if (offlineTimeCount > 5.0f)
            {
                LoginStatus = LOGIN_STATUS_DISCONNECTED;
                Title = "RM日志系统" + version+" [offline]";
            }
            if (LoginStatus == LOGIN_STATUS_LOGINED)
            {
                ClientHeartBeatData heartBeatData = new ClientHeartBeatData();
                heartBeatData.clientid = (byte)RMlogUserid;
                byte[] arrPar = ProtoManager.StructToBytes(heartBeatData);
                SendProto(ProtoDef.ClientHeartBeat, arrPar);
            }
            else
            {
                login();
            }
        }
        /// <summary>
        /// Runs every 100 ms under the same lock as the Redis writer. FPS is 1000 divided by the
        /// server's delta_time, converted to an int. Example: delta_time 40 gives 25 (green, above
        /// 20); 80 gives 12.5, which rounds to 12 (yellow, above 10); 200 gives 5 (red). At 0 or
        /// below the label's color is left unchanged.
        /// </summary>
        void ShowServerPerformance(object sender, EventArgs e)
        {
            lock(this.m_lock_svr_infos)
            {
                if (m_svr_infos != null) 
                {
                    this.ServerQps.Content = m_svr_infos.qps;
                    this.ServerRps.Content = m_svr_infos.rps;
                    double delta_time = 1000 / float.Parse(m_svr_infos.delta_time.ToString());
                    int fps = System.Convert.ToInt32(delta_time);
                    this.ServerFps.Content = fps.ToString();

                    if (fps > 20)
                        this.ServerFps.Foreground = colorBrushs[10];
                    else if(fps>10)
                        this.ServerFps.Foreground = colorBrushs[16];
                    else if(fps>0)
                        this.ServerFps.Foreground = colorBrushs[12];
                }
            }
        }

        void OnUpdateEventRunTimer(object sender, EventArgs e)
        {
            MainThreadMsgCenter.Instance.m_loop.RunInMainThread();
        }

        void ResisterEvent()
        {
            notifier.AddEvent((int)GameEventDef.UDPConnectEvent, OnUDPConnectEvent);
            notifier.AddEvent((int)GameEventDef.DisplayLogDataChanged, OnDisplayLogDataChanged);
            notifier.AddEvent(ProtoDef.ServerLogNotify, OnServerLogNotify);
            notifier.AddEvent(ProtoDef.GameFinish, OnGameFinish);
            notifier.AddEvent(ProtoDef.SchoolNameToLog, OnSchoolNameToLog);
            notifier.AddEvent(ProtoDef.LoginClientAck, OnLoginAck);
            notifier.AddEvent(ProtoDef.ClientHeartBeatAck, OnHeartBeatAck);
        }

        void OnHeartBeatAck(RecvProtoEvent obj)
        {
            this.offlineTimeCount = 0.0f;
        }
        /// <summary>
        /// Only result 0 counts as success; any other result leaves the status unchanged, so the
        /// next heartbeat tick sends another login request.
        /// </summary>
        void OnLoginAck(RecvProtoEvent ev)
        {
            ClientLoginAck ack = ev.proto as ClientLoginAck;
            if (ack.result == 0)
            {
                LoginStatus= LOGIN_STATUS_LOGINED;
                Title = "RM日志系统" + version+" [Online]";
                this.offlineTimeCount = 0.0f;
            }
        }
        void OnSchoolNameToLog(RecvProtoEvent ev)
        {
        }

        void OnGameFinish(RecvProtoEvent ev)
        {
        }
        void OnDisplayLogDataChanged(DisplayLogDataChangedEvent ev)
        {
        }

        /// <summary>
        /// Stores the channel first, because SendProto drops everything while udpclient is null,
        /// then logs in at once instead of waiting for the next heartbeat tick.
        /// </summary>
        private void OnUDPConnectEvent(UDPConnectEvent ev)
        {
            udpclient = ev.channel;

            //send log user login info here
            login();
        }

        /// <summary>
        /// The request carries client version 1 and the configured user id as a byte; the reply is
        /// handled by OnLoginAck.
        /// </summary>
        public void login()
        {
            ClientLoginReq req = new ClientLoginReq();
            req.client_name = null;
            req.client_version = 1;
            req.user_id = (byte)RMlogUserid;
            byte[] body = ProtoManager.StructToBytes(req);
            SendProto(ProtoDef.LoginClientReq, body);
        }
        /// <summary>
        /// Frames data as header followed by body: the header holds prefix 0xF1, the sender id, the
        /// protocol id and the body length, serialized by ProtoManager, and the buffer size is the
        /// header length plus the body length. Example: a 6-byte body with an H-byte header becomes
        /// an H+6-byte datagram with the body starting at offset H. The write task is not awaited.
        /// </summary>
        public void SendProto(int cmdid, byte[] data)
        {
            if (udpclient == null)
                return;
            ProtoClientHeader hz = new ProtoClientHeader();
            hz.prefix = 0xF1;
            hz.sender_id = (byte)RMlogUserid;
            hz.protoid = (ushort)cmdid;
            hz.datalen = (ushort)data.Length;

            int size = ProtoManager.GetPCHeaderLen() + hz.datalen;
            byte[] arrByte = new byte[size];
            byte[] hzbytes = ProtoManager.StructToBytes(hz);
            System.Array.Copy(hzbytes, 0, arrByte, 0, hzbytes.Length);
            System.Array.Copy(data, 0, arrByte, hzbytes.Length, data.Length);

            IByteBuffer byteBuffer = Unpooled.Buffer();
            if (arrByte != null)
                byteBuffer.WriteBytes(arrByte);

            DatagramPacket p = new DatagramPacket(byteBuffer, RMSERVER_RP);
            udpclient.WriteAndFlushAsync(p);
        }
        /// <summary>
        /// Expects exactly five comma-separated fields, of which index 0 is not used; any other
        /// count, for example six fields because a name contains a comma, puts the default names
        /// back.
        /// </summary>
        private void UpdateSchoolAndTeamName(string content)
        {
            // 格式：编号,红方学校,红方队伍,蓝方学校,蓝方队伍
            string[] contents = content.Split(',');
            if (contents.Length == 5)
            {
                this.schoolNameRed = contents[1];
                this.teamNameRed = contents[2];
                this.schoolNameBlue = contents[3];
                this.teamNameBlue = contents[4];
            }
            else
            {
                this.schoolNameRed = "红方学校";
                this.teamNameRed = "红队";
                this.schoolNameBlue = "蓝方学校";
                this.teamNameBlue = "蓝队";
            }
        }
        /// <summary>
        /// Turns one ServerLogNotify into a grid row and reacts to special sub types. The UTF-8
        /// text is cut at the first NUL found after position 0. time is in seconds with a fraction,
        /// so 125.5 becomes 2分05秒500毫秒, and timestamp is Unix milliseconds shown as local
        /// HH:mm:ss.fff. The row always goes into Total_DataList and, in real-time mode, into the
        /// shown list only if the rule accepts it.
        /// </summary>
        void OnServerLogNotify(RecvProtoEvent ev)
        {
            ServerLogNotify logNotify = ev.proto as ServerLogNotify;
            string output = Encoding.UTF8.GetString(logNotify.log, 0, logNotify.log.Length);
            int endIndex = output.IndexOf("\0");
            if(endIndex > 0)
                output = output.Substring(0, endIndex);

            LogDataItem log_item = new LogDataItem();
            int millisecondes = (int)((logNotify.time- (int)logNotify.time)*1000);

            realtime_log_index = realtime_log_index + 1;
            log_item.num = realtime_log_index;
            log_item.server_time = string.Format("{0}分{1:D2}秒{2:D3}毫秒", (int)logNotify.time / 60, (int)logNotify.time % 60, millisecondes);
            log_item.log_type = logNotify.logType;
            log_item.sub_type = logNotify.subTypeId;
            log_item.logmode = logNotify.logmode;
            log_item.colorid = logNotify.colorID;
            log_item.local_time = DateTimeOffset.FromUnixTimeMilliseconds(logNotify.timestamp).LocalDateTime.ToString("HH:mm:ss.fff");
            log_item.log_content = output;

            // ==== Extract FPS from GameState server log ====
            double fpsValue = GetFpsFromServerLog(output);
            if (fpsValue >= 0)
            {
                System.Windows.Forms.DataVisualization.Charting.DataPoint point = new System.Windows.Forms.DataVisualization.Charting.DataPoint();
                point.SetValueXY(log_item.local_time, fpsValue);
                point["X_Time_Str"] = log_item.local_time;// 添加时间戳属性
                AverageFpsSeries.Points.Add(point);
            }

            Total_DataList.Add(log_item);

            // In local mode new logs are still collected in Total_DataList but not shown;
            // switching back to real-time rebuilds the view from that list.
            if (rule.load_type == LogLoadType.Log_RealTime)
            {
                if (rule.FilterLogByRealTime(log_item))
                {
                    this.Filter_DataList.Add(log_item);
                    this.log_count.CurentLogCount = Filter_DataList.Count;
                }
            }

            // SubTypeId: 997 -> 下局比赛开始
            if (log_item.sub_type == 997)
            {
                // Pending rows, including this marker, go to the backup before ClearList empties
                // Total_DataList and resets the backup offset, so rows received before the marker
                // still reach the backup file.
                WriteLogWithIndex();
                ClearList();
            }

            // SubTypeId: 998 -> 自动切换到赛场模式
            if (log_item.sub_type == 998)
            {
                change2GameModel();
            }

            // SubTypeId: 999 -> 场内信息提示
            if (log_item.sub_type == 999)
            {
                // Order: the team names are taken from this log, pending rows go to the dated
                // backup, then the whole current list, this log included, is appended to a file
                // named after both teams and the current time.
                UpdateSchoolAndTeamName(log_item.log_content);
                var _FileName = GetAvailableBackUpLogFilePath();
                WriteLogWithIndex();
                _FileName = $"{schoolNameRed}_{teamNameRed}_VS_{schoolNameBlue}_{teamNameBlue}____{DateTime.Now.Year}-{DateTime.Now.Month}-{DateTime.Now.Day}_{DateTime.Now.Hour:D2}-{DateTime.Now.Minute:D2}-{DateTime.Now.Second:D2}_Log.csv";

                var fpsFileName = $"FPS_{schoolNameRed}_{teamNameRed}_VS_{schoolNameBlue}_{teamNameBlue}____{DateTime.Now.Year}-{DateTime.Now.Month}-{DateTime.Now.Day}_{DateTime.Now.Hour:D2}-{DateTime.Now.Minute:D2}-{DateTime.Now.Second:D2}_Log.csv";

                SaveData(false, _FileName);
            }
        }
        /// <summary>
        /// Writes a DateTime,FPS header and one line per point into the FPS log folder under
        /// m_SavePath, replacing any file of the same name; the time column is the X_Time_Str
        /// stored when the point was added.
        /// </summary>
        private void SaveSeriesDataToCSV(System.Windows.Forms.DataVisualization.Charting.Series mySeries, string filePath)
        {
            // 拼接日志根目录
            string logDir = Path.Combine(m_SavePath, "RM裁判系统FPS日志文件夹");

            // 如果主目录不存在，创建
            if (!Directory.Exists(logDir))
                Directory.CreateDirectory(logDir);
            filePath = Path.Combine(logDir, filePath);
            using (var writer = new StreamWriter(filePath))
            {
                writer.WriteLine("DateTime,FPS");  // 写入表头

                foreach (System.Windows.Forms.DataVisualization.Charting.DataPoint point in mySeries.Points)
                {
                    string dateTimeStr = point["X_Time_Str"];
                    double fpsValue = point.YValues[0];
                    writer.WriteLine($"{dateTimeStr},{fpsValue}");
                }
            }
        }

        /// <summary>
        /// Only lines that start with GameState: and contain fps: are scanned, and only the first
        /// space-separated token starting with fps: is parsed. Example: "GameState: t:12 fps:58.5
        /// ok" gives 58.5, while a token fps:abc ends the scan and gives -1. double.TryParse uses
        /// the current culture, so the decimal separator follows it.
        /// </summary>
        private double GetFpsFromServerLog(string line)
        {
            // 匹配以 GameState: 开头、包含 fps:xxx 的行
            if (line.StartsWith("GameState:") && line.Contains("fps:"))
            {
                var parts = line.Split(' ');
                foreach (var part in parts)
                {
                    if (part.StartsWith("fps:"))
                    {
                        string fpsStr = part.Substring(4);  // 去掉"fps:"
                        if (double.TryParse(fpsStr, out double fpsValue))
                        {
                            return fpsValue;
                        }
                        break;
                    }
                }
            }
            return -1;  // 如果不是期望的 FPS 行，或解析失败返回 -1
        }

        // 保存日志到文件
        public void SaveData(bool showtip, string filename)
        {
            // Appends the whole of Total_DataList, not only new rows, in UTF-8 to filename in the
            // log folder, so saving twice under the same name writes the rows twice. If that write
            // throws, for example because the team names bring characters that are not valid in
            // file names, the rows go to a file named only after the current time. With showtip
            // the modal SaveOK dialog follows.
            string logDir = Path.Combine(m_SavePath, "RM裁判系统日志文件夹3.0");
            //保存文件夹
            if (!Directory.Exists(logDir))
                Directory.CreateDirectory(logDir);
            try
            {   
                string filePath = Path.Combine(logDir, filename);
                File.AppendAllLines(filePath, GetLogContent(), System.Text.Encoding.UTF8);
            }
            catch (Exception)
            {
                var _FileName = $"{DateTime.Now.Year}-{DateTime.Now.Month}-{DateTime.Now.Day}_{DateTime.Now.Hour:D2}-{DateTime.Now.Minute:D2}-{DateTime.Now.Second:D2}_Log.csv";
                string filePath = Path.Combine(logDir, _FileName);
                File.AppendAllLines(filePath, GetLogContent(), System.Text.Encoding.UTF8);
            }
            if (showtip)
            {
                SaveOK saveok = new SaveOK();
                saveok.Owner = this;
                saveok.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                saveok.ShowDialog();
            }
        }

        public void OnTimeWriteLogWithIndex(object sender, EventArgs e)
        {
            WriteLogWithIndex();
        }

        // 判断文件大小，超过2G储存一个自增索引文件
        public void WriteLogWithIndex()
        {
            //save file
            string logDir = Path.Combine(m_SavePath, "RM裁判系统日志文件夹3.0");
            // Appends only rows from currentBackUpLineIndex onward to the dated backup file; if
            // that file is already larger than MaxFileSize, the suffix is raised until a missing
            // or small enough file is found. Example: with 300 rows and an offset of 250, rows
            // 250..299 are appended and the offset becomes 300; the next call without new rows
            // appends nothing. A failed write leaves the offset unchanged, so the same rows are
            // tried again next time.
            if (!Directory.Exists(logDir))
                Directory.CreateDirectory(logDir);
            var _FileName = GetAvailableBackUpLogFilePath();
            string filePath = Path.Combine(logDir, _FileName);

            FileInfo myFile = new FileInfo(filePath);
            while (myFile.Exists && myFile.Length > MaxFileSize)
            {
                currentBackUpLogIndex++;
                _FileName = GetAvailableBackUpLogFilePath();
                filePath = Path.Combine(logDir, _FileName);
                myFile = new FileInfo(filePath);
            }

            try
            {
                // 先保存一份本次的lineIndex（防止写入期间新增行导致数据丢失）
                int tmpIndex = Total_DataList.Count;
                File.AppendAllLines(filePath, GetLogContentByIndex(this.currentBackUpLineIndex), System.Text.Encoding.UTF8);
                currentBackUpLineIndex = tmpIndex;
            }
            catch (Exception exp)
            {
                Shell.LogError(exp.Message);
            }
        }

        /// <summary>
        /// Returns a name only, not a path: year-month-day without zero padding, then _Log_Backup_
        /// and the current suffix, so a new name is used on each new day and each time the suffix
        /// rises.
        /// </summary>
        public string GetAvailableBackUpLogFilePath()
        {
            var _FileName = $"{DateTime.Now.Year}-{DateTime.Now.Month}-{DateTime.Now.Day}_Log_Backup_{currentBackUpLogIndex}.csv";
            return _FileName;
        }

        /// <summary>
        /// One CSV line per row: the position in the list (from 0, not num), local time, server
        /// time, log type text, sub type, mode, color id and content. The content is written as it
        /// is, so commas inside it become extra columns, which ParseLogCSV joins back together.
        /// </summary>
        public List<string> GetLogContent()
        {
            List<string> logList = new List<string>();
            for (int i = 0; i < Total_DataList.Count; i++)
            {
                string str = "";
                str = 
                    $"{i},{Total_DataList[i].local_time},{Total_DataList[i].server_time},{LogTypeDescription.TxtArray[Total_DataList[i].log_type]},{Total_DataList[i].sub_type},{Total_DataList[i].logmode},{Total_DataList[i].colorid},{Total_DataList[i].log_content}";
                logList.Add(str);
            }
            return logList;
        }

        /// <summary>
        /// Same line format as GetLogContent for rows from startIndex up to, but not including,
        /// endIndex; an endIndex of 0 or less means the end of the list, and a negative startIndex
        /// or an empty list gives no lines. Example: startIndex 120 on a list of 150 rows yields
        /// rows 120..149, each prefixed with its list position.
        /// </summary>
        public List<string> GetLogContentByIndex(int startIndex, int endIndex=-1)
        {
            if (!(endIndex>0))
                endIndex = Total_DataList.Count;
            
            // 参数规整化
            List<string> logList = new List<string>();
            if(startIndex< 0 || Total_DataList.Count<=0)
                return logList;

            for (int i = startIndex>0? startIndex: 0; i < endIndex; i++)
            {
                string str = "";
                str = 
                    $"{i},{Total_DataList[i].local_time},{Total_DataList[i].server_time},{LogTypeDescription.TxtArray[Total_DataList[i].log_type]},{Total_DataList[i].sub_type},{Total_DataList[i].logmode},{Total_DataList[i].colorid},{Total_DataList[i].log_content}";
                logList.Add(str);
            }
            return logList;
        }

        /// <summary>
        /// Resets the numbering and the backup offset together with the lists, so the next row gets
        /// num 1 and the backup restarts at list position 0; UpdateUI then refreshes the shown
        /// count.
        /// </summary>
        public void ClearList()
        {
            this.realtime_log_index = 0;
            this.currentBackUpLineIndex = 0;
            Total_DataList.Clear();
            Filter_DataList.Clear();
            UpdateUI();
        }
        /// <summary>
        /// Opened with Show, not ShowDialog, so the main window stays usable and several status
        /// windows can be open at once.
        /// </summary>
        private void OnSvrStates(object sender, RoutedEventArgs e)
        {
            SvrStatus svrStatus = new SvrStatus();
            svrStatus.Owner = this;
            svrStatus.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            svrStatus.Show();
        }
        /// <summary>
        /// Clearing is offered only in real-time mode and only after the Confirm dialog is
        /// accepted; unlike the 997 marker, no backup flush runs before ClearList.
        /// </summary>
        private void OnClearLogList(object sender, RoutedEventArgs e)
        {
            if (rule.load_type == LogLoadType.Log_RealTime)
            {
                Confirm confrim = new Confirm();
                confrim.Owner = this;
                confrim.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                confrim.ShowDialog();
                if (confrim.DialogResult == false)
                {
                    return;
                }
                ClearList();
            }
        }
        /// <summary>
        /// Also reached automatically from a sub type 998 log.
        /// </summary>
        private void change2GameModel()
        {
            rule.mode = LogMode.Log_GameMode;
            LogRule1.Content = "比赛模式";
            UpdateUI();
        }
        private void OnBtnGameModel(object sender, RoutedEventArgs e)
        {
            change2GameModel();
        }
        private void OnBtnDebugModel(object sender, RoutedEventArgs e)
        {
            rule.mode = LogMode.Log_DebugMode;
            LogRule1.Content = "调试模式";
            UpdateUI();
        }

        private void OnBtnAllModel(object sender, RoutedEventArgs e)
        {
            rule.mode = LogMode.Log_AllMode;
            LogRule1.Content = "全部模式";
            UpdateUI();
        }
        /// <summary>
        /// Same effect as the All button; JumpToContextMenuItem uses it so the rebuild covers every
        /// mode.
        /// </summary>
        private void SetAllModel()
        {
            rule.mode = LogMode.Log_AllMode;
            LogRule1.Content = "全部模式";
            UpdateUI();
        }

        /// <summary>
        /// Rebuilds the shown list from scratch: copies the checkbox states into rule, takes
        /// Total_DataList in real-time mode or History_DataList otherwise, keeps the rows
        /// FilterLogByRealTime accepts and updates the count. It returns early while rule is still
        /// null, before CustomInit has run.
        /// </summary>
        void UpdateUI()
        {
            if (rule == null)
                return;
            rule.m_checkbox_state_errorrr = m_checkbox_state_errorrr;
            rule.m_checkbox_state_warning = m_checkbox_state_warning;
            rule.m_checkbox_state_success = m_checkbox_state_success;
            rule.m_checkbox_state_normall = m_checkbox_state_normall;

            Filter_DataList.Clear();

            List<LogDataItem> filterList = ((rule.load_type == LogLoadType.Log_RealTime) ? Total_DataList : History_DataList).Where(item => rule.FilterLogByRealTime(item)).ToList();
            Filter_DataList.AddRange(filterList);
            log_count.CurentLogCount = filterList.Count;
        }

        /// <summary>
        /// Robot filters use log_id 1..11 for red and 101..111 for blue, while log_id 0 with
        /// Log_Robot (BtnLogAllRobot) means every robot; each of these handlers only sets type, id
        /// and label, then rebuilds.
        /// </summary>
        private void BtnLogR1(object sender, RoutedEventArgs e)
        {
            rule.type = LogType.Log_Robot;
            rule.log_id = 1;
            LogRule3.Content = "ROBOT_RED1";
            UpdateUI();
        }
        private void BtnLogR2(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 2;
            LogRule3.Content = "ROBOT_RED2";
            UpdateUI();
        }
        private void BtnLogR3(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 3;
            LogRule3.Content = "ROBOT_RED3";
            UpdateUI();
        }
        private void BtnLogR4(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 4;
            LogRule3.Content = "ROBOT_RED4";
            UpdateUI();
        }
        private void BtnLogR5(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 5;
            LogRule3.Content = "ROBOT_RED5";
            UpdateUI();
        }
        private void BtnLogR6(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 6;
            LogRule3.Content = "ROBOT_RED6";
            UpdateUI();
        }
        private void BtnLogR7(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 7;
            LogRule3.Content = "ROBOT_RED7";
            UpdateUI();
        }
        private void BtnLogR8(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 8;
            LogRule3.Content = "ROBOT_RED8";
            UpdateUI();
        }
        private void BtnLogR9(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 9;
            LogRule3.Content = "ROBOT_RED9";
            UpdateUI();
        }
        private void BtnLogR10(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 10;
            LogRule3.Content = "ROBOT_RED10";
            UpdateUI();
        }
        private void BtnLogR11(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 11;
            LogRule3.Content = "ROBOT_RED11";
            UpdateUI();
        }

        private void BtnLogB1(object sender, RoutedEventArgs e)
        {
            rule.type = LogType.Log_Robot;
            rule.log_id = 101;
            LogRule3.Content = "ROBOT_BLUE1";
            UpdateUI();
        }
        private void BtnLogB2(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 102;
            LogRule3.Content = "ROBOT_BLUE2";
            UpdateUI();
        }
        private void BtnLogB3(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 103;
            LogRule3.Content = "ROBOT_BLUE3";
            UpdateUI();
        }
        private void BtnLogB4(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 104;
            LogRule3.Content = "ROBOT_BLUE4";
            UpdateUI();
        }
        private void BtnLogB5(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 105;
            LogRule3.Content = "ROBOT_BLUE5";
            UpdateUI();
        }
        private void BtnLogB6(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 106;
            LogRule3.Content = "ROBOT_BLUE6";
            UpdateUI();
        }
        private void BtnLogB7(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 107;
            LogRule3.Content = "ROBOT_BLUE7";
            UpdateUI();
        }
        private void BtnLogB8(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 108;
            LogRule3.Content = "ROBOT_BLUE8";
            UpdateUI();
        }
        private void BtnLogB9(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 109;
            LogRule3.Content = "ROBOT_BLUE9";
            UpdateUI();
        }
        private void BtnLogB10(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 110;
            LogRule3.Content = "ROBOT_BLUE10";
            UpdateUI();
        }
        private void BtnLogB11(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Robot;
            rule.log_id = 111;
            LogRule3.Content = "ROBOT_BLUE11";
            UpdateUI();
        }

        /// <summary>
        /// Client filters use log_id 41..47 for red and 51..57 for blue.
        /// </summary>
        private void BtnLogRC1(object sender, RoutedEventArgs e)
        {
            rule.type = LogType.Log_Client;
            rule.log_id = 41;
            LogRule3.Content = "CLIENT_RED1";
            UpdateUI();
        }
        private void BtnLogRC2(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 42;
            LogRule3.Content = "CLIENT_RED2";
            UpdateUI();
        }
        private void BtnLogRC3(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 43;
            LogRule3.Content = "CLIENT_RED3";
            UpdateUI();
        }
        private void BtnLogRC4(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 44;
            LogRule3.Content = "CLIENT_RED4";
            UpdateUI();
        }
        private void BtnLogRC5(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 45;
            LogRule3.Content = "CLIENT_RED5";
            UpdateUI();
        }
        private void BtnLogRC6(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 46;
            LogRule3.Content = "CLIENT_RED6";
            UpdateUI();
        }
        private void BtnLogRC7(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 47;
            LogRule3.Content = "CLIENT_RED7";
            UpdateUI();
        }

        private void BtnLogBC1(object sender, RoutedEventArgs e)
        {
            rule.type = LogType.Log_Client;
            rule.log_id = 51;
            LogRule3.Content = "CLIENT_BLUE1";
            UpdateUI();
        }
        private void BtnLogBC2(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 52;
            LogRule3.Content = "CLIENT_BLUE2";
            UpdateUI();
        }
        private void BtnLogBC3(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 53;
            LogRule3.Content = "CLIENT_BLUE3";
            UpdateUI();
        }
        private void BtnLogBC4(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 54;
            LogRule3.Content = "CLIENT_BLUE4";
            UpdateUI();
        }
        private void BtnLogBC5(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 55;
            LogRule3.Content = "CLIENT_BLUE5";
            UpdateUI();
        }
        private void BtnLogBC6(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 56;
            LogRule3.Content = "CLIENT_BLUE6";
            UpdateUI();
        }
        private void BtnLogBC7(object sender, RoutedEventArgs e)
        {

            rule.type = LogType.Log_Client;
            rule.log_id = 57;
            LogRule3.Content = "CLIENT_BLUE7";
            UpdateUI();
        }

        /// <summary>
        /// log_id 0 together with Log_All removes the source filter.
        /// </summary>
        private void BtnLogAllType(object sender, RoutedEventArgs e)
        {
            rule.type = LogType.Log_All;
            rule.log_id = 0;
            LogRule3.Content = "ALL";
            UpdateUI();
        }
        private void BtnLogAllRobot(object sender, RoutedEventArgs e)
        {
            rule.type = LogType.Log_Robot;
            rule.log_id = 0;
            LogRule3.Content = "ALL ROBOT";
            UpdateUI();
        }
        private void BtnLogAllClient(object sender, RoutedEventArgs e)
        {
            rule.type = LogType.Log_Client;
            rule.log_id = 0;
            LogRule3.Content = "ALL CLIENT";
            UpdateUI();
        }

        /// <summary>
        /// Game-process logs from any source id.
        /// </summary>
        private void BtnLogStadium(object sender, RoutedEventArgs e)
        {
            rule.type = LogType.Log_GameProc;
            rule.log_id = 0;
            LogRule3.Content = "赛场";
            UpdateUI();
        }
        /// <summary>
        /// Maps each checkbox by its XAML Name to one level flag, then rebuilds; IsChecked.Value
        /// needs two-state checkboxes, since an indeterminate null value would throw.
        /// </summary>
        private void CheckedChanged(object sender, RoutedEventArgs e)
        {
            CheckBox thisCheckbox = (CheckBox)sender;
            if (thisCheckbox.Name == "checkbox_errorrr")
            {
                m_checkbox_state_errorrr = thisCheckbox.IsChecked.Value;
            }
            if (thisCheckbox.Name == "checkbox_warning")
            {
                m_checkbox_state_warning = thisCheckbox.IsChecked.Value;
            }
            if (thisCheckbox.Name == "checkbox_success")
            {
                m_checkbox_state_success = thisCheckbox.IsChecked.Value;
            }
            if (thisCheckbox.Name == "checkbox_normall")
            {
                m_checkbox_state_normall = thisCheckbox.IsChecked.Value;
            }
            UpdateUI();
        }
        /// <summary>
        /// The reverse-search flag goes straight into rule and the view is rebuilt.
        /// </summary>
        private void CheckedChanged_ReverseSearch(object sender, RoutedEventArgs e)
        {
            CheckBox thisCheckbox = (CheckBox)sender;
            rule.reverse_search = thisCheckbox.IsChecked.Value;
            UpdateUI();
        }
        /// <summary>
        /// Checking kills any running RMUploadTool, then starts RMUploadTool.exe from the current
        /// directory through the shell, so only the new instance is left; unchecking kills it. The
        /// 100 ms sleep runs on the UI thread.
        /// </summary>
        private void CheckedChanged_AutoUpload(object sender, RoutedEventArgs e)
        {
            CheckBox thisCheckbox = (CheckBox)sender;
            if (thisCheckbox.IsChecked == true)
            {
                try
                {
                    // Run console application (application must be in current directory)
                    var psi = new ProcessStartInfo();
                    psi.CreateNoWindow = false;
                    psi.UseShellExecute = true;
                    psi.FileName = "RMUploadTool.exe";
                    psi.WindowStyle = ProcessWindowStyle.Hidden;

                    // 先杀上一个同名进程，避免重复启动多个实例
                    KillProcess("RMUploadTool");
                    var currentDir = Directory.GetCurrentDirectory();
                    Process.Start(psi)?.Dispose();
                    Thread.Sleep(100);
                }
                catch (Exception e1)
                {
                    Console.Write("Run upload tool error : \n" + e1);
                }
            }
            else
            {
                KillProcess("RMUploadTool");
            }
        }
        /// <summary>
        /// Rebuilds only when it actually switches from local mode back to real-time.
        /// </summary>
        private void BtnLoadRealTime(object sender, RoutedEventArgs e)
        {
            LogRule2.Content = "实时日志";
            if (rule.load_type != LogLoadType.Log_RealTime)
            {
                rule.load_type = LogLoadType.Log_RealTime;
                UpdateUI();
            }
        }
        /// <summary>
        /// Switches to local mode whenever the chosen file exists; lines that fail to parse are
        /// skipped, so a CSV in another layout can still switch to an empty view.
        /// </summary>
        private void BtnLoadLocal(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image Files(*.csv)|*.csv";
            if (openFileDialog.ShowDialog() == true)
            {
                string fileName = openFileDialog.FileName;
                if (this.LoadHistoryLog(fileName))
                {
                    rule.load_type = LogLoadType.Log_Local;
                    LogRule2.Content = "本地日志";
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// 加载本地的日志文件
        /// </summary>
        /// <param name="_histroyLogPath"></param>
        /// <returns></returns>
        public bool LoadHistoryLog(string _histroyLogPath)
        {
            if (!File.Exists(_histroyLogPath))
                return false;
            this.History_DataList.Clear();
            this.history_log_index = 0;

            // ReadLines streams the file line by line; Encoding.Default is the system ANSI code
            // page on .NET Framework and UTF-8 on .NET Core.
            var lines =System.IO.File.ReadLines(_histroyLogPath, Encoding.Default);
            foreach (var line in lines)
            {
                ParseLogCSV(line);
            }
            return true;
        }

        /// <summary>
        /// 解析csv测试文件
        /// </summary>
        /// <param name="line"></param>
        private void ParseLogCSV(string line)
        {
            // Expects the layout written by GetLogContent; column 0 (the saved position) is not
            // read and rows are renumbered, and the type text must be a key of
            // LogTypeDescription.TypeDic. Columns from 7 on are joined with commas, so content
            // "x,y" that was split into columns 7 and 8 comes back as "x,y". Any error, such as a
            // short line, an unknown type or a bad number, logs the message and skips the line
            // without using up a number.
            try
            {
                string[] vs = line.Split(',');
                LogDataItem log_item = new LogDataItem();
                log_item.local_time = vs[1];
                log_item.server_time = vs[2];
                log_item.log_type = (int)LogTypeDescription.TypeDic[vs[3]];
                log_item.sub_type = Int32.Parse(vs[4]);
                log_item.logmode = Int32.Parse(vs[5]);
                log_item.colorid = Int32.Parse(vs[6]);
                string log_content = "";
                for (int i = 7; i <= vs.Length - 1; i++)
                {
                    if (i > 7)
                        log_content += ",";
                    log_content += vs[i];
                }
                log_item.log_content = log_content;

                this.history_log_index = this.history_log_index + 1;
                log_item.num = this.history_log_index;

                this.History_DataList.Add(log_item);
            }
            catch (Exception ex)
            {
                Shell.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Saves only in real-time mode with at least one row, into a file named after both teams
        /// and the current time, and shows the confirmation dialog afterwards.
        /// </summary>
        private void OnSaveLogList(object sender, RoutedEventArgs e)
        {
            if (rule.load_type == LogLoadType.Log_RealTime && Total_DataList.Count != 0)
            {
                var _FileName = $"{schoolNameRed}_{teamNameRed}_VS_{schoolNameBlue}_{teamNameBlue}____{DateTime.Now.Year}-{DateTime.Now.Month}-{DateTime.Now.Day}_{DateTime.Now.Hour:D2}-{DateTime.Now.Minute:D2}-{DateTime.Now.Second:D2}_Log.csv";
                SaveData(true, _FileName);
            }
        }
        /// <summary>
        /// Colors each row when its container is created: colorid 0..15 picks that palette entry
        /// and anything else gets gray (key 7). Example: colorid 12 gives red, 20 gives gray.
        /// </summary>
        private void OnMessageLoadingRow(object sender, DataGridRowEventArgs e)
        {

            var row = e.Row.Item as LogDataItem;
            // 保证 colorid 值有效
            if (row.colorid >= 0 && row.colorid < 16)
            {
                e.Row.Foreground = colorBrushs[(int)(row.colorid)];
            }
            else
            {
                e.Row.Foreground = colorBrushs[7];
            }

        }
        /// <summary>
        /// Keeps at most 41 characters and adds an ellipsis when it cuts, so a 50-character pattern
        /// shows as its first 41 characters plus …; null and empty strings pass through.
        /// </summary>
        public static string TruncateString(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            return s.Length > 41 ? s.Substring(0, 41) + "…" : s;
        }
        /// <summary>
        /// rule.keywords keep the raw '|' split, delimiter segments included, while keyWordsPattern
        /// is the escaped regex built from the same text; the label shows the shortened pattern.
        /// </summary>
        private void OnSearch(object sender, RoutedEventArgs e)
        {
            string keyWordStr_forConfigFile = RemoveDelimitersRegex(searchBox.Text);

            rule.keywords = searchBox.Text.Split('|');
            rule.keyWordsPattern = GetPatternStringForSearch(searchBox.Text);
            LogRule6.Content = TruncateString(rule.keyWordsPattern);
            
            ProcessSuggestionWhenSearch();
            UpdateUI();
        }

        /// <summary>
        /// Same steps as OnSearch, for callers without event arguments such as
        /// CommitSelectionFromList.
        /// </summary>
        private void ToSearch()
        {
            string keyWordStr_forConfigFile = RemoveDelimitersRegex(searchBox.Text);
            rule.keywords = searchBox.Text.Split('|');
            rule.keyWordsPattern = GetPatternStringForSearch(searchBox.Text);
            LogRule6.Content = TruncateString(rule.keyWordsPattern);

            ProcessSuggestionWhenSearch();
            UpdateUI();
        }

        /// <summary>
        /// Only reorders existing suggestions: the first entry whose text without delimiter
        /// segments equals the trimmed box text, ignoring case, moves to the front; a keyword that
        /// is not in the list is not added.
        /// </summary>
        private void ProcessSuggestionWhenSearch()
        {
            var keyword = (searchBox.Text ?? string.Empty).Trim();
            if (string.IsNullOrEmpty(keyword)) return;

            // 如果已在列表中 -> 把它移到最前面（使常用项靠前）
            int idx = allSuggestions.FindIndex(s => string.Equals(RemoveDelimitersRegex(s), keyword, StringComparison.OrdinalIgnoreCase));
            if (idx >= 0)
            {
                var item = allSuggestions[idx];
                allSuggestions.RemoveAt(idx);
                allSuggestions.Insert(0, item); // 常用项放最前
            }

            // 刷新显示
            RefreshFiltered();
        }

        /// <summary>
        /// Clearing the box drops the keyword filter at once; non-blank edits take effect only on
        /// the next search.
        /// </summary>
        private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(searchBox.Text))
            {
                rule.keywords = new string[] { "" };
                rule.keyWordsPattern = "";
                LogRule6.Content = string.Empty;
                UpdateUI();
            }
        }

        /// <summary>
        /// Escapes everything in one keyword except \d, \D, \s, \S, \w and \W, each optionally
        /// followed by one of + * ?. Example: a.b\d+ becomes a\.b\d+, while a\q becomes a\\q and so
        /// matches a literal backslash followed by q.
        /// </summary>
        public static string PreserveAllowedAndEscapeOthers(string input)
        {
            // 匹配允许保留的含量词的 \d/\D/\s/\S/\w/\W
            var allowed = new Regex(@"\\[dDsSwW](?:[+*?]?)");
            var result = new StringBuilder();
            int idx = 0;

            // 1) 处理显式匹配的安全转义
            foreach (Match m in allowed.Matches(input))
            {
                // 目标之前的内容（转义）
                if (m.Index > idx)
                    result.Append(Regex.Escape(input.Substring(idx, m.Index - idx)));
                // 直接 append 这一段安全转义
                result.Append(m.Value);
                idx = m.Index + m.Length;
            }

            // 剩余部分整体转义
            if (idx < input.Length)
                result.Append(Regex.Escape(input.Substring(idx)));

            return result.ToString();
        }
        /// <summary>
        /// Removes every &lt;--...--&gt; segment, shortest match first and across line breaks:
        /// abc&lt;--x--&gt;def&lt;--y--&gt; becomes abcdef.
        /// </summary>
        public static string RemoveDelimitersRegex(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            // 非贪婪删除 <--...--> 形式的分隔信息
            return Regex.Replace(s, "<--.*?-->", string.Empty, RegexOptions.Singleline);
        }
        /// <summary>
        /// Builds one alternation group: removes delimiter segments, splits on '|', trims, drops
        /// empty parts and escapes each. Example: &lt;--n--&gt;err| a.b |\d+ gives (err|a\.b|\d+);
        /// input with no keyword left gives ().
        /// </summary>
        public static string GetPatternStringForSearch(string keywordsRaw)
        {
            // 0) 先去掉 delimiters（重要：在任何切割/转义之前执行）
            keywordsRaw = RemoveDelimitersRegex(keywordsRaw);
            // 1) 切割得到每个独立的“关键词串”，再对每个关键词转义
            var keywords = keywordsRaw
                .Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(k => k.Trim())
                .Where(k => !string.IsNullOrEmpty(k))
                .Select(k => PreserveAllowedAndEscapeOthers(k))
                .ToArray();

            // 2) 把这些关键词用“或” -> (kw1|kw2|kw3)
            string pattern = "(" + string.Join("|", keywords) + ")";
            return pattern;
        }

        /// <summary>
        /// 加载本地config配置文件；若文件缺失则抛出异常. config中含server ip address userID（Agent唯一标识）及 InfluxDB 地址与令牌
        /// </summary>
        public void LoadConfig(string path)
        {
            // Reads the value attribute of the first serverip, userid, influxdb_url and
            // influxdb_token elements, so each of them must be present. The user id is offset by
            // 150 and kept in 150..155: 3 gives 153, 9 gives 159 and falls back to 150, -1 gives
            // 149 and falls back to 150, a non-number counts as 0 and gives 150. The configured
            // token is kept only for id 151; every other id gets a fixed string instead.
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("file not found : " + path);
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlElement xmlRoot = doc.DocumentElement;
            XmlElement _ipAddr = xmlRoot.GetElementsByTagName("serverip")[0] as XmlElement;

            XmlElement _userID = xmlRoot.GetElementsByTagName("userid")[0] as XmlElement;
            XmlElement _influxDB_URL = xmlRoot.GetElementsByTagName("influxdb_url")[0] as XmlElement;
            XmlElement _influxDB_Token = xmlRoot.GetElementsByTagName("influxdb_token")[0] as XmlElement;

            ipAddr = _ipAddr.GetAttribute("value");
            // An address that does not parse throws here, which aborts the constructor.
            RMSERVER_RP = new System.Net.IPEndPoint(IPAddress.Parse(ipAddr), 62103);

            try
            {
                RMlogUserid = Int32.Parse(_userID.GetAttribute("value"));
            }
            catch (Exception)
            {
                RMlogUserid = 0;
            }

            RMlogUserid += 150;
            if (RMlogUserid < 150 || RMlogUserid > 155)
            {
                RMlogUserid = 150;
            }

            //==========refresh influxdb client==========//
            InfluxDB_URL = _influxDB_URL.GetAttribute("value");
            InfluxDB_Token = _influxDB_Token.GetAttribute("value");
            if (RMlogUserid!=151)
                InfluxDB_Token = "nothing";
            //===================================================//
        }

        //这个线程接收服务端通过 Redis 发布的数据
        private void RedisThread()
        {
            // Runs on its own thread for the life of the process: connects to Redis on the
            // configured host, retrying every 3 s, subscribes to match_event and svr_info, then
            // idles so the thread stays alive while the library invokes the callbacks.
            try
            {
                ConnectionMultiplexer coder = null;
                while (coder == null)
                {
                    try
                    {
                        coder = ConnectionMultiplexer.Connect((string) (this.ipAddr + ":6379"));
                    }
                    catch (Exception ce)
                    {
                        System.Console.WriteLine(ce);
                        Thread.Sleep(3000);
                    }
                }

                //然后获取一个订阅者
                ISubscriber sub = coder.GetSubscriber();

                //订阅比赛事件频道
                string chanel = "match_event";
                sub.Subscribe(
                  (RedisChannel)chanel,
            (channel, message) =>
            {
                // Each message is Base64 of GB2312 text holding a JSON object with an _event_
                // field. Event_Scene_Init starts a fresh buffer, and every event, Init and
                // Leave_Battle included, is appended before Leave_Battle writes the buffer out.
                lock (m_lock_match_events)
                {
                    byte[] bytes2 = System.Convert.FromBase64String(message);
                    message = Encoding.GetEncoding("gb2312").GetString(bytes2);
                    dynamic evInfo2 = JObject.Parse((string)message);
                    if(evInfo2._event_ == "Event_Scene_Init")
                    {
                        m_match_events.Clear();
                    }
                    m_match_events.Add((string)message);
                    System.Console.WriteLine((string)message);

                    if (evInfo2._event_ == "Event_Scene_Leave_Battle")
                    {
                        // Writes all buffered events, one per CRLF line, into DB/<division> under
                        // a name built from the current time, both team ids and the game id, zips
                        // it as that name plus .zip, deletes the unzipped file and empties the
                        // buffer. The division comes from the message, so the folder and file are
                        // checked to stay inside DB; if not, the event is dropped and the buffer
                        // kept.
                        string division = evInfo2._pars_._division_;
                                    
                        string dbRootPath = System.IO.Path.Combine(m_SavePath, "DB");
                        string divisionFilePath = System.IO.Path.Combine(m_SavePath, "DB\\" + division);
                        string matchLogFileName = String.Format("{0}_{1}_{2}-{3:D2}_{4:D2}_{5:D2}_{6}_VS_{7}_gameid_{8}.json", 
                            DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                            DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, 
                            evInfo2._pars_._team0id_, evInfo2._pars_._team1id_, evInfo2._pars_._gameid_);
                        string fullFilePath = System.IO.Path.Combine(divisionFilePath, matchLogFileName);
                        // Example: a division of ..\x resolves outside DB and is rejected, while a
                        // plain name such as A resolves to DB\A and passes.
                        if (!IsPathUnderFolder(divisionFilePath, dbRootPath, true) || !IsPathUnderFolder(fullFilePath, dbRootPath, false))
                        {
                            System.Console.WriteLine("Invalid match log path: " + fullFilePath);
                            return;
                        }
                        if (!Directory.Exists(divisionFilePath))
                            Directory.CreateDirectory(divisionFilePath);


                        string mergedString = "";
                        foreach (string s in m_match_events)
                        {
                            mergedString += s; mergedString += "\r\n";
                        }
                        System.IO.File.AppendAllText(fullFilePath, mergedString, System.Text.Encoding.UTF8);
                        

                        // 压缩并保存后，清理原始文件
                        new ZipUtility().ZipFile(
                            fullFilePath,           // 源文件
                            fullFilePath + ".zip",  // 输出 zip 文件
                            false,
                            5,    
                            10*1024*1024
                        );
                        File.Delete(fullFilePath);
                        m_match_events.Clear();
                    }
                }
            }
                );
                chanel = "svr_info";
                sub.Subscribe(
                  (RedisChannel)chanel,
            (channel, message) =>
            {
                // Replaces a numeric curr_state 0..6 with a state name (Wait, CountDown1..3,
                // Battle, Settlement, End) before display code reads it; any other value stays as
                // it came.
                lock(m_lock_svr_infos)
                {
                    byte[] bytes2 = System.Convert.FromBase64String(message);
                    message = Encoding.GetEncoding("gb2312").GetString(bytes2);
                    m_svr_infos = JObject.Parse((string)message);
                    if (m_svr_infos.curr_state == 0)
                    {
                        m_svr_infos.curr_state = "Wait";
                    }
                    else if (m_svr_infos.curr_state == 1)
                    {
                        m_svr_infos.curr_state = "CountDown1";
                    }
                    else if (m_svr_infos.curr_state == 2)
                    {
                        m_svr_infos.curr_state = "CountDown2";
                    }
                    else if (m_svr_infos.curr_state == 3)
                    {
                        m_svr_infos.curr_state = "CountDown3";
                    }
                    else if (m_svr_infos.curr_state == 4)
                    {
                        m_svr_infos.curr_state = "Battle";
                    }
                    else if (m_svr_infos.curr_state == 5)
                    {
                        m_svr_infos.curr_state = "Settlement";
                    }
                    else if (m_svr_infos.curr_state == 6)
                    {
                        m_svr_infos.curr_state = "End";
                    }
                }
            }
                );

                // Keeps RedisThread from returning; the process ends it through Environment.Exit
                // in OnClosed.
                while (true)
                {
                    Thread.Sleep(1);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Compares full paths case-insensitively with trailing separators removed; a child must
        /// start with the base plus a separator, so a sibling folder such as DB2 is not taken as
        /// being inside DB. allowBaseItself lets the base folder itself pass.
        /// </summary>
        private static bool IsPathUnderFolder(string path, string baseFolder, bool allowBaseItself)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (allowBaseItself && string.Equals(fullPath, basePath, StringComparison.OrdinalIgnoreCase))
                return true;
            return fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Asks for confirmation with the shared Confirm dialog; a false result cancels the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            Confirm confrim = new Confirm();
            confrim.Owner = this;
            confrim.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            confrim.Label0.Content = "";
            confrim.Label1.Content = "确定退出吗";
            confrim.ShowDialog();
            if (confrim.DialogResult == false)
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }
        /// <summary>
        /// Ends the whole process with exit code 1, which also stops the Redis thread and the
        /// endless background loops.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Environment.Exit(1);
        }

        /// <summary>
        /// Kills every process with that name and waits for each one to exit; access errors and
        /// already-exited processes are ignored, and each Process object is disposed.
        /// </summary>
        public void KillProcess(string processName)
        {
            foreach (var proc in Process.GetProcessesByName(processName))
            {
                try
                {
                    proc.Kill();   // 强制结束
                    proc.WaitForExit(); // 等待退出，避免残留进程
                }
                catch (Win32Exception)
                {
                    // 可能是权限不足
                }
                catch (InvalidOperationException)
                {
                    // 进程已经退出
                }
                finally
                {
                    proc.Dispose();
                }
            }
        }

        private void OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            // 检查是否按下了F5
            if (e.Key == Key.F5)
            {
                HandleF5Hotkey();
            }
        }
        /// <summary>
        /// Uses a new HttpClient with a 1 s timeout per call; the response body is read and
        /// discarded, and any failure, including a non-success status, is shown in a message box.
        /// </summary>
        private async Task DoHttpGetAsync(string url)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    client.Timeout = TimeSpan.FromSeconds(1); // 设置超时时间
                    var response = await client.GetAsync(url);
                    response.EnsureSuccessStatusCode();
                    var responseBody = await response.Content.ReadAsStringAsync();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Http 请求失败: " + ex.Message, "错误", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        /// <summary>
        /// F5 toggles between speed 1 and 4 by calling the local game-speed HTTP endpoint with the
        /// new value; the stored speed flips even when the request fails. The method is async void,
        /// so errors have to be caught here.
        /// </summary>
        private async void HandleF5Hotkey()
        {
            try
            {
                if (m_game_speed == 1.0f)
                {
                    m_game_speed = 4;
                    string url = $"http://127.0.0.1:55000/_set_game_speed_?speed={m_game_speed}";
                    await DoHttpGetAsync(url);
                }
                else
                {
                    m_game_speed = 1;
                    string url = $"http://127.0.0.1:55000/_set_game_speed_?speed={m_game_speed}";
                    await DoHttpGetAsync(url);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
            }
        }
    }
}
