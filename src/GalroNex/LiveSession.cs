/*
 * Records a live temperature session and lets the user inspect it while it runs. Each timer tick
 * requests one reading per interval, or adds NaN when offline. AddTemperature appends the reading
 * to the shared data model, and updateZoomed and updateTotal then recompute the statistics labels.
 * The main chart's axes and values are bound to the data model, so every view change (crop, undo,
 * time window, scroller drag) is a [first, last] sample-index pair reported to loadReporter. Timer
 * work runs off the UI thread, so label writes go through Invoke. Saving or discarding clears the
 * data and returns the buttons to their idle state.
 */
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Defaults;
using LiveCharts.Geared;
using LiveCharts.Wpf;
using LiveCharts.Wpf.Charts.Base;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using GalroNex.Custom_Classes;
using QuaroTo;
using QuaroTo.Custom_Classes;
using QuaroTo.Custom_Classes.ClientServer.Packets;
using QuaroTo.Custom_Classes.CustomCharts;
using QuaroTo.Custom_Classes.Factory;
using QuaroTo.Custom_Classes.SQL;
using QuaroTo.Custom_Classes.SQL.Serializable;
using QuaroTo.Custom_Classes.Support;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using MessageBox = System.Windows.Forms.MessageBox;
using Cursors = System.Windows.Input.Cursors;

namespace GalroNex
{
    public partial class LiveSession : UserControl
    {
        /// <summary>
        /// Fires every interval seconds once StartScheduler enables it, and with AutoReset it
        /// repeats until StopScheduler stops it. Its Elapsed handler runs on a thread-pool thread,
        /// not on the UI thread.
        /// </summary>
        private System.Timers.Timer timer;
        private ScrollableViewModel _viewModel;

        // DATA
        private LineSeries _mesuredData;
        /// <summary>
        /// Series that draws the user's crop clicks from _clickedPoints; it stays hidden until the
        /// first click on the chart.
        /// </summary>
        private LineSeries _clickedData;

        // AXIS
        private LiveCharts.Wpf.Axis _xAxis;
        private LiveCharts.Wpf.Axis _yAxis;
        /// <summary>
        /// Grid separator whose Step AddTemperature sets to one eighth of the current min–max span.
        /// </summary>
        private Separator _separator;

        // SCROLLER
        private DataModelLiveChartMeasured _dataModel;
        /// <summary>
        /// Holds the crop selection as first click, then a NaN placeholder, then second click, so a
        /// complete selection has exactly three points.
        /// </summary>
        private ChartValues<ObservablePoint> _clickedPoints;
        /// <summary>
        /// Seconds between samples, parsed from the interval label when a session starts.
        /// </summary>
        public int time_interval;
        /// <summary>
        /// Last saved session, kept so the save callbacks can hand it to the records manager.
        /// </summary>
        private MeasurementInformation _info;
        /// <summary>
        /// Asks the user to save or discard. After a successful save the record is added to the
        /// records manager and updateColors is called with name; discard and cancel do nothing
        /// extra here.
        /// </summary>
        public void RunMenuDiscard(String name)
        {
            DiscardOrSaveSession((bool saved) =>
            {
                if (saved == true)
                {
                    OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().AddDatabaseRecord(_info);
                    OBBENIAEnvironment.Instance.GetFormManager().updateColors(name, true);
                }
            });
        }


        /// <summary>
        /// Regions are applied after InitializeComponent because RoundCorners reads each panel's
        /// final Width and Height. The timer is created without an interval and stays disabled
        /// until StartScheduler.
        /// </summary>
        public LiveSession()
        {
            InitializeComponent();

            // Clips the six white boxes and the three icon panels to rounded rectangles with
            // corner size br.
            RoundCorners(bp_1, br);
            RoundCorners(bp_2, br);
            RoundCorners(bp_3, br);
            RoundCorners(bp_4, br);
            RoundCorners(bp_5, br);
            RoundCorners(bp_6, br);

            RoundCorners(cancelLive, br);
            RoundCorners(requestLive, br);
            RoundCorners(saveSession, br);

            // Must run before any sample arrives, because it creates _dataModel, which
            // AddTemperature, isUnSaved and the mouse handlers all dereference.
            initializeChart();

            timer = new System.Timers.Timer();
            timer.AutoReset = true;
            timer.Elapsed += timer_Elapsed;
        }

        /// <summary>
        /// Gives other classes the same data model instance that the charts are bound to.
        /// </summary>
        internal DataModelLiveChartMeasured getDataModel()
        {
            return _dataModel;
        }

        /// <summary>
        /// Width and height of the corner ellipse passed to CreateRoundRectRgn, in pixels.
        /// </summary>
        private int br = 15; // Border Radius
        /// <summary>
        /// GDI calls that create a rounded-rectangle region handle and free it again.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );
        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);
        /// <summary>
        /// Null panels are skipped. The region covers the panel's size at call time, so a panel
        /// resized later keeps its old clip.
        /// </summary>
        private void RoundCorners(Panel Panel, int Size)
        {
            if (Panel != null)
            {
                // FromHrgn takes a copy of the region, so the handle is freed here.
                IntPtr region = CreateRoundRectRgn(0, 0, Panel.Width, Panel.Height, Size, Size);
                Panel.Region = Region.FromHrgn(region);
                DeleteObject(region);
            }
        }
        private int timeouts = 0;
        /// <summary>
        /// Builds both charts and binds them to the data model. Series order in the main chart
        /// matters: index 0 is the measured line, which the click handler searches for the nearest
        /// point.
        /// </summary>
        private void initializeChart()
        {
            _dataModel = new DataModelLiveChartMeasured();
            _clickedPoints = new ChartValues<ObservablePoint>();

            // Its Values are supplied by the binding to _dataModel.ChartValues further down, not
            // set here.
            _mesuredData = new LineSeries()
            {
                Title = "Measured Temperature",
                PointGeometry = null,
                LineSmoothness = 0,
                Stroke = new SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 192, 7)),
                Fill = System.Windows.Media.Brushes.Transparent,
            };

            _clickedData = new LineSeries()
            {
                Title = "Clicked Temperatures",
                LineSmoothness = 0,
                Stroke = new SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 192, 7)),
                Fill = System.Windows.Media.Brushes.Transparent,
                Values = _clickedPoints
            };

            // Dashed red lines drawn from the data model's minData and maxData points;
            // AddTemperature reads the first point of each as the current minimum and maximum.
            var _minData = new LineSeries()
            {
                Title = "Minimium Temperature",
                LineSmoothness = 0,
                Stroke = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 7, 7)),
                Fill = System.Windows.Media.Brushes.Transparent,
                Values = _dataModel.minData,
                StrokeDashArray = new DoubleCollection(new double[] { 6 })
            };

            var _maxData = new LineSeries()
            {
                Title = "Maximium Temperature",
                LineSmoothness = 0,
                Stroke = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 7, 7)),
                Fill = System.Windows.Media.Brushes.Transparent,
                Values = _dataModel.maxData,
                StrokeDashArray = new DoubleCollection(new double[] { 6 })
            };

            cartesianChart1.Series = new LiveCharts.SeriesCollection
            {
                _mesuredData,
                _clickedData,
                _minData,
                _maxData,
            };


            _separator = new Separator()
            {
                IsEnabled = true,
            };

            _yAxis = new LiveCharts.Wpf.Axis()
            {
                Title = "Temperatures",
                LabelFormatter = value =>
                {
                    // A bare degree sign is the fallback when the settings report neither
                    // Fahrenheit nor Celsius; values are shown with the pattern {0:00.000}.
                    String extension = "°";
                    if (OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().isFahrenheit())
                        extension = "°F";
                    else if (OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().isCelcius())
                        extension = "°C";

                    return StringFactory.DoFormat(value, "{0:00.000}") + extension;
                }
            };

            _xAxis = new LiveCharts.Wpf.Axis()
            {
                Title = "Time",
                LabelFormatter = value =>
                {
                    try
                    {
                        // Axis values are sample indexes, so index × interval gives seconds since
                        // start. Example: index 90 at a 2-second interval is 180 s, shown as
                        // 03:00; from 3600 s on, hours are included. A non-numeric interval text
                        // throws, and the label becomes "-".
                        int time = (Convert.ToInt32(value) * Convert.ToInt32(interval.Text));
                        if (time < 3600)
                            return DoubleFactory.secondsToTime(time).ToString("mm:ss");
                        else
                            return DoubleFactory.secondsToTime(time).ToString("HH:mm:ss");
                    }
                    catch
                    {
                        return "-";
                    }
                }
            };

            // TwoWay, so a range change made by the chart itself is written back into XMin and
            // XMax, which the statistics and crop code read.
            _xAxis.SetBinding(Axis.MinValueProperty, new System.Windows.Data.Binding
            {
                Path = new PropertyPath(nameof(_dataModel.XMin)),
                Source = _dataModel,
                Mode = System.Windows.Data.BindingMode.TwoWay

            });

            _xAxis.SetBinding(Axis.MaxValueProperty, new System.Windows.Data.Binding
            {
                Path = new PropertyPath(nameof(_dataModel.XMax)),
                Source = _dataModel,
                Mode = System.Windows.Data.BindingMode.TwoWay
            });

            // The Y range only flows from the data model to the chart, never back.
            _yAxis.SetBinding(Axis.MinValueProperty, new System.Windows.Data.Binding
            {
                Path = new PropertyPath(nameof(_dataModel.YMin)),
                Source = _dataModel,
                Mode = System.Windows.Data.BindingMode.OneWay
            });

            _yAxis.SetBinding(Axis.MaxValueProperty, new System.Windows.Data.Binding
            {
                Path = new PropertyPath(nameof(_dataModel.YMax)),
                Source = _dataModel,
                Mode = System.Windows.Data.BindingMode.OneWay
            });

            // The measured line always shows the data model's ChartValues, which updateZoomed
            // treats as the points of the visible window.
            _mesuredData.SetBinding(LineSeries.ValuesProperty, new System.Windows.Data.Binding
            {
                Path = new PropertyPath(nameof(_dataModel.ChartValues)),
                Source = _dataModel,
                Mode = System.Windows.Data.BindingMode.TwoWay
            });

            cartesianChart1.AxisX = new LiveCharts.Wpf.AxesCollection
            {
                _xAxis
            };
            cartesianChart1.AxisY = new LiveCharts.Wpf.AxesCollection
            {
                _yAxis
            };


            DefaultTooltip tooltip = new DefaultTooltip()
            {
                SelectionMode = LiveCharts.TooltipSelectionMode.SharedXValues,

                ShowTitle = true,
                ShowSeries = false
            };
            // Hover tooltips and animations are off on the main chart; the hover box the user sees
            // is HoverPanel, which is driven by the scroller.
            cartesianChart1.Hoverable = false;
            cartesianChart1.DisableAnimations = true;
            cartesianChart1.Visible = true;

            // The clicked-point series stays hidden until the user starts a crop.
            _clickedData.Visibility = Visibility.Collapsed;

            // The scroller is the overview strip. It scrolls on X only and shows no tooltips, and
            // StartScheduler binds its scroll window to the main view's XMin and XMax.
            scrollerChart.DisableAnimations = true;
            scrollerChart.ScrollMode = ScrollMode.X;
            scrollerChart.ScrollBarFill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(37, 48, 48, 48));
            scrollerChart.DataTooltip = null;
            scrollerChart.Hoverable = false;

            // Uses the same time formatting as the main X axis, but its range is bound to
            // XStaticMin and XStaticMax instead of the zoomed XMin and XMax.
            LiveCharts.Wpf.Axis _xAxisAux = new LiveCharts.Wpf.Axis
            {
                Separator = new Separator { IsEnabled = false },
                LabelFormatter = value =>
                {
                    try
                    {
                        int time = (Convert.ToInt32(value) * Convert.ToInt32(interval.Text));
                        if (time < 3600)
                            return DoubleFactory.secondsToTime(time).ToString("mm:ss");
                        else
                            return DoubleFactory.secondsToTime(time).ToString("HH:mm:ss");
                    }
                    catch
                    {
                        return "-";
                    }
                },
                IsMerged = true,
                Foreground = System.Windows.Media.Brushes.Black
            };

            _xAxisAux.SetBinding(Axis.MinValueProperty, new System.Windows.Data.Binding
            {
                Path = new PropertyPath(nameof(_dataModel.XStaticMin)),
                Source = _dataModel,
                Mode = System.Windows.Data.BindingMode.OneWay
            });
            _xAxisAux.SetBinding(Axis.MaxValueProperty, new System.Windows.Data.Binding
            {
                Path = new PropertyPath(nameof(_dataModel.XStaticMax)),
                Source = _dataModel,
                Mode = System.Windows.Data.BindingMode.OneWay
            });
            // The default axis is removed so that _xAxisAux is the only X axis.
            scrollerChart.AxisX.Clear();
            scrollerChart.AxisX.Add(_xAxisAux);
            scrollerChart.AxisY.Add(new LiveCharts.Wpf.Axis
            {
                Separator = new Separator
                {
                    IsEnabled = true,
                },
                ShowLabels = false
            });
            // Single filled series, which AddTemperature appends to as Series[0]; AreaLimit 0
            // fills the area down to zero.
            scrollerChart.Series.Add(new GLineSeries
            {
                Values = new GearedValues<ObservablePoint>().AsGearedValues().WithQuality(Quality.Medium),
                Fill = System.Windows.Media.Brushes.Silver,
                StrokeThickness = 0,
                PointGeometry = null,
                AreaLimit = 0
            });
            scrollerChart.Visible = true;
        }

        /// <summary>
        /// Holds overlay text that could not be shown on the label.
        /// </summary>
        private String overlayContent = "";

        /// <summary>
        /// Invoke throws when the label's window handle does not exist yet, so before the control
        /// is shown the text is only kept in overlayContent.
        /// </summary>
        internal void setCompanyOverlay(String v)
        {
            try
            {
                companyOverlay.Invoke(new MethodInvoker(() =>
                {
                    companyOverlay.Text = v;
                }));
            }
            catch
            {
                this.overlayContent = v;
            }
        }

        /// <summary>
        /// Without a serial connection it alerts and re-enables the Start button that
        /// requestLive_Click disabled. Otherwise it swaps Start for Stop and fixes a 24-hour end
        /// time. It also sets the timer period from the interval label and asks the device for its
        /// machine id and serial code.
        /// </summary>
        public void StartScheduler()
        {
            if (SerialDataProcessor.GetInstance().isConnected == false)
            {
                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.LIVE_SESSION_NOT_CONNECTED);
                toggleStartSession();
            }
            else
            {
                StopSessionButton.Visible = true;
                StopSessionButton.Enabled = true;
                startSessionButton.Visible = false;
                StartTime = DateTime.Now;
                // timer_Elapsed stops the session on the first tick at or after this moment.
                StopTime = StartTime.AddHours(24);
                // Example: interval text "5" gives a 5000 ms period. A non-integer text throws
                // here, before the timer is touched.
                time_interval = Int32.Parse(interval.Text);
                timer.Interval = new TimeSpan(0, 0, time_interval).TotalMilliseconds;
                timeouts = 0;
                datumLabel.Text = StartTime.ToString("dd/MM/yyyy HH:mm");

                // The machine id reply goes into machineIdLabel, the label next to "Machine ID".
                // That text is later saved with the session.
                OBBENIAEnvironment.Instance.getRequestHandler().request(new MachineIdPacket().setCallback(data =>
                {
                    String machineId = Encoding.UTF8.GetString(data);
                    machineIdLabel.Invoke(new MethodInvoker(() =>
                    {
                        this.machineIdLabel.Text = machineId;
                    }));

                }));
                // The serial code reply is written to serialCode the same way and is saved and
                // exported with the session.
                OBBENIAEnvironment.Instance.getRequestHandler().request(new SerialCodePacket().setCallback(data =>
                {
                    String serial = Encoding.UTF8.GetString(data);
                    serialCode.Invoke(new MethodInvoker(() =>
                    {
                        this.serialCode.Text = serial;
                    }));
                }));

                // The first reading is taken about one second after start. The timer is enabled
                // and a tick is run at once, so sample 0 exists without waiting a full period.
                // This continuation runs off the UI thread, which is why timeWindow is changed
                // through Invoke.
                Task.Delay(1000).ContinueWith(x =>
                {
                    timer.Enabled = true;
                    timer_Elapsed(null, null);
                    NotificationManager.Instance.SendInfoNotification("Succesfully started your live session.");
                    timeWindow.Invoke(new MethodInvoker(() =>
                    {
                        timeWindow.Enabled = true;
                    }));
                });

                // The scroller's highlighted window follows XMin and XMax one way. These bindings
                // are set again wherever a drag or mode change may have replaced them.
                scrollerChart.Base.SetBinding(Chart.ScrollHorizontalFromProperty, new System.Windows.Data.Binding
                {
                    Path = new PropertyPath(nameof(_dataModel.XMin)),
                    Source = _dataModel,
                    Mode = System.Windows.Data.BindingMode.OneWay
                });

                scrollerChart.Base.SetBinding(Chart.ScrollHorizontalToProperty, new System.Windows.Data.Binding
                {
                    Path = new PropertyPath(nameof(_dataModel.XMax)),
                    Source = _dataModel,
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
            }
        }

        /// <summary>
        /// Stopping keeps the collected samples so they can still be saved, discarded or exported.
        /// </summary>
        public void StopScheduler()
        {
            if (timer != null)
            {
                timer.Stop();
                // Replaces the planned 24-hour end with the actual stop time.
                StopTime = DateTime.Now;
                NotificationManager.Instance.SendInfoNotification("Succesfully stopped your live session.");

                Logger.Debug("Session has stopped!");
                // Update Reporters
                Task.Delay(1000).ContinueWith(x => this.Invoke(new Action(() =>
                {
                    // One second after stopping, the view returns to the full run and the zoomed
                    // stats are refreshed on the UI thread, which owns the chart values.
                    _dataModel.loadReporter.Report(new int[] { 0, _dataModel.dataCollection.Count() - 1 });
                    updateZoomed();
                })));
            }
            else
                Logger.Error("Can't stop the live session. Try again later.");
        }

        /// <summary>
        /// True from the delayed enable in StartScheduler until StopScheduler.
        /// </summary>
        public bool isRunning()
        {
            if (timer != null)
                return timer.Enabled;
            return false;
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // When disconnected, each tick alerts and adds a NaN sample, so index × interval stays
            // the elapsed time.
            if (SerialDataProcessor.GetInstance().isConnected)
                requestLiveData();
            else
            {
                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.LIVE_SESSION_DISCONNECTED_WHILE_RUNNING);
                AddTemperature(float.NaN);
            }
            // Checked after the sample is taken, so the tick that crosses StopTime still adds its
            // reading.
            if (DateTime.Now >= StopTime) StopScheduler();
        }

        private DateTime StartTime;
        private DateTime StopTime;

        /// <summary>
        /// Any recorded sample counts, including NaN placeholders from failed or offline ticks.
        /// </summary>
        public bool isUnSaved()
        {
            return _dataModel.dataCollection.Count >= 1;
        }

        /// <summary>
        /// Yes saves, No discards, and Cancel leaves everything as it is. callback gets true only
        /// after a successful insert and false after a discard. It is not called on cancel, on a
        /// refused save or on a failed insert.
        /// </summary>
        public void DiscardOrSaveSession(Action<bool> callback)
        {
            DialogResult dialog = MessageBox.Show(ApplicationLanguage.LIVE_SESSION_POP_UP_SAVE_OR_DISCARD,
                ApplicationLanguage.LIVE_SESSION_POP_UP_SAVE_OR_DISCARD_CAPTION,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
            if (dialog == DialogResult.Yes)
            {
                saveSessionButton.Enabled = false;
                discardSessionButton.Enabled = false;

                // A save is refused when the data or timer is missing, while the timer still runs,
                // or when nothing was recorded.
                if (_dataModel.dataCollection == null || timer == null)
                {
                    NotificationManager.Instance.SendErrorNotification(ApplicationLanguage.LIVE_SESSION_NULL);
                    return;
                }
                if (timer != null && timer.Enabled == true)
                {

                    NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.LIVE_SESSION_NOT_STOPPED);
                    return;
                }
                if (_dataModel.dataCollection.Count < 1)
                {
                    NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.LIVE_SESSION_NOT_STARTED);
                    return;
                }
                // Takes the id after the highest stored one and never goes below 1; for example, a
                // last id of 0 or −1 gives 1.
                int id = SQLiteAcces<MeasurementInformation>.Instance.GetLastId() + 1;
                if (id < 1)
                    id = 1;

                // Label texts are taken as shown, so a machine id or serial code that never
                // arrived is saved as "N/A".
                _info = new MeasurementInformation(
                    id,
                    Convert.ToInt32(interval.Text),
                    machineIdLabel.Text,
                    memoField.Text,
                    StartTime,
                    _dataModel.dataCollection,
                    comboBox1.Text,
                    serialCode.Text
                    );

                if (SQLiteAcces<MeasurementInformation>.Instance.InsertData(_info))
                {
                    // Data and labels are cleared only after the insert succeeds. On failure the
                    // buttons are re-enabled so the user can try again.
                    cleanData();
                    buttonReset();
                    NotificationManager.Instance.SendInfoNotification(ApplicationLanguage.LIVE_SESSION_SAVE_SUCCESS);
                    if (callback != null) callback(true);
                }
                else
                {
                    saveSessionButton.Enabled = true;
                    discardSessionButton.Enabled = true;
                    NotificationManager.Instance.SendErrorNotification(ApplicationLanguage.LIVE_SESSION_SAVE_FAILED);
                }
            }
            // Discard clears everything without writing to the database.
            if (dialog == DialogResult.No)
            {
                saveSessionButton.Enabled = false;
                discardSessionButton.Enabled = false;
                cleanData();
                buttonReset();
                NotificationManager.Instance.SendInfoNotification(ApplicationLanguage.LIVE_SESSION_DISCARD);
                if (callback != null) callback(false);
            }
        }

        /// <summary>
        /// Every outcome of the request adds exactly one sample: the parsed value, or NaN on a
        /// parse error, an error reply or a timeout. This keeps sample index × interval matching
        /// the elapsed time.
        /// </summary>
        private void requestLiveData()
        {
            OBBENIAEnvironment.Instance.getRequestHandler().request(new LiveDataPacket().setCallback(data =>
            {
                try
                {
                    String value = Encoding.UTF8.GetString(data);
                    // Invariant culture means a reply such as "21.500" parses as 21.5 whatever the
                    // system's decimal separator.
                    float result = float.Parse(value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                    Console.WriteLine(value.Trim() + " - " + result.ToString());
                    AddTemperature(result);
                }
                catch (Exception ex)
                {
                    AddTemperature(float.NaN);
                    Logger.Warn("Received an error on handeling incoming data from packet: " + ex.Message);
                    ExceptionLogger.LogError(ex, true);
                }
            })
            .setErrorCallback(data =>
            {
                AddTemperature(float.NaN);
            })
            .setTimeoutCallback(data =>
            {
                AddTemperature(float.NaN);
            }));
        }

        /// <summary>
        /// Stores the raw value and shows it converted by TemperatureFactory. It is called from
        /// timer and request callbacks off the UI thread, so each label update is marshalled with
        /// Invoke. Any exception is logged and swallowed, so a failure does not reach the caller.
        /// </summary>
        public void AddTemperature(float temp)
        {
            try
            {
                // The raw reading is appended first, so in every step below the new sample's index
                // is Count − 1.
                _dataModel.dataCollection.Add(temp);

                recentTemp.Invoke(new MethodInvoker(() =>
                {
                    // recentTemp gets °F whenever Celsius is off, while the Y axis falls back to a
                    // bare degree sign.
                    recentTemp.Text = StringFactory.DoFormat(TemperatureFactory.getTempertureFormatted(temp), "{0:00.000}");
                    if (OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().isCelcius())
                        recentTemp.Text += "°C";
                    else
                        recentTemp.Text += "°F";
                }));

                // The overview strip gets a point at the new index with the converted value.
                scrollerChart.Series[0].Values.Add(new ObservablePoint()
                {
                    X = _dataModel.dataCollection.Count() - 1,
                    Y = TemperatureFactory.getTempertureFormatted(temp)
                });

                // In follow mode the newest index goes to the data model's shift reporter. After a
                // crop, a pan, a window change while frozen or a scroller press, _allowUpdate is
                // false and nothing is reported.
                if (_allowUpdate)
                    _dataModel.updateShiftReporter.Report(_dataModel.dataCollection.Count() - 1);

                // MIN / MAX
                minWeergave.Invoke(new MethodInvoker(() =>
                {
                    // Reads the first point of minData as the current minimum; these two labels
                    // sit near the right edge of the chart beside the min and max lines.
                    minWeergave.Text = StringFactory.DoFormat(TemperatureFactory.getTempertureFormatted((float)_dataModel.minData[0].Y), "{0:00.000}");
                    if (OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().isCelcius())
                        minWeergave.Text += "°C";
                    else
                        minWeergave.Text += "°F";
                }));
                maxWeergave.Invoke(new MethodInvoker(() =>
                {
                    maxWeergave.Text = StringFactory.DoFormat(TemperatureFactory.getTempertureFormatted((float)_dataModel.maxData[0].Y), "{0:00.000}");
                    if (OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().isCelcius())
                        maxWeergave.Text += "°C";
                    else
                        maxWeergave.Text += "°F";
                }));

                cartesianChart1.Invoke(new MethodInvoker(() =>
                {
                    // Grid spacing is one eighth of the span. Example: max 25 and min 21 give a
                    // step of 0.5. A negative span falls back to 0.001, and equal values give a
                    // step of 0.
                    double max = _dataModel.maxData[0].Y;
                    double min = _dataModel.minData[0].Y;
                    double step = (max - min) / 8;

                    if (step < 0)
                        _separator.Step = 0.001f;
                    else
                        _separator.Step = step;
                }));

                // Both statistics boxes are refreshed for every sample.
                updateZoomed();
                updateTotal();
            }
            catch (Exception e)
            {
                Logger.Error("Error occured on Add Temperature\n" + e);
            }
        }

        /// <summary>
        /// Computes the "Graph Zoomed" figures from the points currently in ChartValues, ignoring
        /// NaN readings, plus the from, until and total times shown in HoverPanel. It returns
        /// early, leaving the labels unchanged, when the window holds no real reading.
        /// </summary>
        private void updateZoomed()
        {
            // This is a deferred query, so each Invoke block below enumerates ChartValues again at
            // the moment it runs.
            var zoomedData = _dataModel.ChartValues
            .Select(point => point.Y)
            .Where(z => !double.IsNaN(z));

            if (zoomedData.Count() < 1) return;

            // MAX
            maxZoomed.Invoke(new MethodInvoker(() =>
            {
                float dMax = TemperatureFactory.getTempertureFormatted(float.Parse(zoomedData.Max().ToString()));
                maxZoomed.Text = StringFactory.DoFormat(dMax, "{0:00.000}");
            }));

            // MIN
            this.minZoomed.Invoke(new MethodInvoker(() =>
            {
                float dMin = TemperatureFactory.getTempertureFormatted(float.Parse(zoomedData.Min().ToString()));
                minZoomed.Text = StringFactory.DoFormat(dMin, "{0:00.000}");
            }));

            // TIME
            timeZoomed.Invoke(new MethodInvoker(() =>
            {
                // Duration comes from the X of the window's first and last points, NaN readings
                // included. Example: X 10 to X 40 at a 2-second interval gives 80 − 20 = 60 s,
                // shown as 01:00.
                int from = Convert.ToInt32(_dataModel.ChartValues.First().X) * Convert.ToInt32(interval.Text);
                int to = Convert.ToInt32(_dataModel.ChartValues.Last().X) * Convert.ToInt32(interval.Text);

                int time = to - from;
                if (time < 3600)
                    this.timeZoomed.Text = QuaroTo.Custom_Classes.DoubleFactory.secondsToTime(time).ToString("mm:ss");
                else
                    this.timeZoomed.Text = QuaroTo.Custom_Classes.DoubleFactory.secondsToTime(time).ToString("HH:mm:ss");
            }));

            // STDEV
            stdevZoomed.Invoke(new MethodInvoker(() =>
            {
                // Population standard deviation of the converted values, dividing by n rather than
                // n − 1. Example: readings 20 and 22 give mean 21 and squared deviations 1 + 1, so
                // 2 / 2 = 1 and the label shows 01.000.
                double average = TemperatureFactory.getTempertureFormatted((float)zoomedData.Average());
                double sum = zoomedData.Sum(val => (TemperatureFactory.getTempertureFormatted((float)val) - average) * (TemperatureFactory.getTempertureFormatted((float)val) - average));
                double stdev = Math.Sqrt(sum / zoomedData.Count());
                stdevZoomed.Text = StringFactory.DoFormat(stdev, "{0:00.000}");
            }));

            // AVG
            avgZoomed.Invoke(new MethodInvoker(() =>
            {
                double dAvg = TemperatureFactory.getTempertureFormatted((float)zoomedData.Average());
                avgZoomed.Text = StringFactory.DoFormat(dAvg, "{0:00.000}");
            }));

            // DELTA
            deltaZoomed.Invoke(new MethodInvoker(() =>
            {
                // Delta is the absolute difference between the converted maximum and minimum.
                float dMax = TemperatureFactory.getTempertureFormatted(float.Parse(zoomedData.Max().ToString()));
                float dMin = TemperatureFactory.getTempertureFormatted(float.Parse(zoomedData.Min().ToString()));
                float dDelta = Math.Abs(dMax - dMin);
                deltaZoomed.Text = StringFactory.DoFormat(dDelta, "{0:00.000}");
            }));

            // TIMESTAMPS

            lfromtime.Invoke(new MethodInvoker(() =>
            {
                // From and until are positions since the start of the session, not durations.
                int from = Convert.ToInt32(_dataModel.ChartValues.First().X) * Convert.ToInt32(interval.Text);
                if (from < 3600)
                    lfromtime.Text = DoubleFactory.secondsToTime(from).ToString("mm:ss");
                else
                    lfromtime.Text = DoubleFactory.secondsToTime(from).ToString("HH:mm:ss");
            }));
            luntiltime.Invoke(new MethodInvoker(() =>
            {
                int to = Convert.ToInt32(_dataModel.ChartValues.Last().X) * Convert.ToInt32(interval.Text);
                if (to < 3600)
                    luntiltime.Text = DoubleFactory.secondsToTime(to).ToString("mm:ss");
                else
                    luntiltime.Text = DoubleFactory.secondsToTime(to).ToString("HH:mm:ss");
            }));
            ltottime.Invoke(new MethodInvoker(() =>
            {
                int from = Convert.ToInt32(_dataModel.ChartValues.First().X) * Convert.ToInt32(interval.Text);
                int to = Convert.ToInt32(_dataModel.ChartValues.Last().X) * Convert.ToInt32(interval.Text);

                int time = to - from;
                if (time < 3600)
                    this.ltottime.Text = QuaroTo.Custom_Classes.DoubleFactory.secondsToTime(time).ToString("mm:ss");
                else
                    this.ltottime.Text = QuaroTo.Custom_Classes.DoubleFactory.secondsToTime(time).ToString("HH:mm:ss");
            }));
        }

        /// <summary>
        /// Same statistics over every sample of this session with NaN readings removed; the
        /// filtered list is built once and shared by all the blocks below.
        /// </summary>
        private void updateTotal()
        {
            List<float> alterdData = _dataModel.dataCollection.Where(v => !float.IsNaN(v)).ToList();

            if (alterdData.Count() < 1) return;

            // TOTAL: MAX
            maxTotal.Invoke(new MethodInvoker(() =>
            {
                float temp = TemperatureFactory.getTempertureFormatted(alterdData.Max());
                maxTotal.Text = StringFactory.DoFormat(temp, "{0:00.000}");
            }));

            // TOTAL: MIN
            minTotal.Invoke(new MethodInvoker(() =>
            {
                float temp = TemperatureFactory.getTempertureFormatted(alterdData.Min());
                minTotal.Text = StringFactory.DoFormat(temp, "{0:00.000}");
            }));

            // TOTAL: STDEV
            stdevTotal.Invoke(new MethodInvoker(() =>
            {
                float average = TemperatureFactory.getTempertureFormatted(alterdData.Average());
                // Population standard deviation as in updateZoomed, but summed in float.
                float sum = alterdData.Sum((val) => (TemperatureFactory.getTempertureFormatted(val) - average) * (TemperatureFactory.getTempertureFormatted(val) - average));
                double stdev = Math.Sqrt(sum / alterdData.Count);
                stdevTotal.Text = StringFactory.DoFormat(stdev, "{0:00.000}");
            }));

            // TOTAL: AVG
            avgTotal.Invoke(new MethodInvoker(() =>
            {
                double avg = TemperatureFactory.getTempertureFormatted(alterdData.Average());
                avgTotal.Text = StringFactory.DoFormat(avg, "{0:00.000}");
            }));

            // TOTAL: DELTA
            deltaTotal.Invoke(new MethodInvoker(() =>
            {
                float delta = Math.Abs(TemperatureFactory.getTempertureFormatted(alterdData.Max()) - TemperatureFactory.getTempertureFormatted(alterdData.Min()));
                deltaTotal.Text = StringFactory.DoFormat(delta, "{0:00.000}");
            }));
        }

        /// <summary>
        /// Bound to the requestLive panel, its icon and the Start Session button. Start is disabled
        /// before StartScheduler runs; StartScheduler re-enables it only when not connected and
        /// hides it once the session starts.
        /// </summary>
        private void requestLive_Click(object sender, EventArgs e)
        {
            startSessionButton.Enabled = false;
            startSessionButton.Visible = true;
            StopSessionButton.Enabled = false;
            StopSessionButton.Visible = false;

            StartScheduler();
        }

        /// <summary>
        /// Bound to the cancelLive panel, its icon and Stop Session. Start stays disabled until
        /// buttonReset runs after a save or discard, so a new session cannot begin over unsaved
        /// data. The Save/Discard and Export buttons become available.
        /// </summary>
        private void cancelLive_Click(object sender, EventArgs e)
        {
            StopSessionButton.Enabled = false;
            toggleStartSession(false);
            StopScheduler();

            startSessionButton.Visible = true;
            StopSessionButton.Visible = false;
            saveSessionButton.Enabled = true;
            discardSessionButton.Enabled = true;

            saveSessionButton.Visible = true;
            discardSessionButton.Visible = true;

            toggleDiscardOrSave();
            exportBtn.Enabled = true;
        }

        private void discardLive_Click(object sender, EventArgs e)
        {
        }

        private void saveSession_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enabled uses the flat pink style; disabled returns to the standard style with a
        /// transparent background.
        /// </summary>
        private void toggleDiscardOrSave(bool enable = true)
        {
            saveDiscardBtn.Enabled = enable;
            saveDiscardBtn.FlatStyle = enable ? FlatStyle.Flat : FlatStyle.Standard;
            saveDiscardBtn.BackColor = enable ? Color.FromArgb(238, 186, 213) : Color.Transparent;
        }

        /// <summary>
        /// Same styling rule for Start with a mint colour; the default argument true re-enables it.
        /// </summary>
        private void toggleStartSession(bool enable = true)
        {
            startSessionButton.Enabled = enable;
            startSessionButton.FlatStyle = enable ? FlatStyle.Flat : FlatStyle.Standard;
            startSessionButton.ForeColor = System.Drawing.Color.Black;
            startSessionButton.BackColor = enable ? System.Drawing.Color.FromArgb(183, 232, 219) : System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Renders this control at its own size; unlike CaptureScreen, it does not read screen
        /// pixels.
        /// </summary>
        public Bitmap GetBitmap()
        {
            Bitmap bmp = new Bitmap(this.Width, this.Height);
            DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            return bmp;
        }

        /// <summary>
        /// True while the whole run is shown. False when a fixed time window is chosen, which
        /// blocks chart-click crops while the timer runs.
        /// </summary>
        private bool _harmonica = true;
        /// <summary>
        /// True while the view follows new samples.
        /// </summary>
        private bool _allowUpdate = true;
        /// <summary>
        /// Scroller X under the mouse at the previous move event, used to tell the drag direction.
        /// </summary>
        private double previousPosition = 0;
        /// <summary>
        /// Undo history of view ranges, newest last. The pair (0, −1) stands for the full range,
        /// because undo replaces a max below min with the last sample index.
        /// </summary>
        private List<KeyValuePair<int, int>> _executedCrops = new List<KeyValuePair<int, int>>();
        /// <summary>
        /// How many history entries the user has stepped back through with Undo, counted from the
        /// end.
        /// </summary>
        private int undoIndex = 0;

        /// <summary>
        /// Applies the crop selected by two chart clicks; Chart_MouseLeftButtonDown calls it after
        /// the second click. It freezes the view and records the range being left so Undo can
        /// return to it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            _clickedData.Visibility = Visibility.Collapsed;
            _allowUpdate = false;

            // Clean Undos
            for (int i = 0; i < undoIndex; i++)
                _executedCrops.RemoveAt(_executedCrops.Count() - 1);
            // The loop above drops the undoIndex entries already stepped back through, so a new
            // crop discards them and history continues from here.
            undoIndex = 0;

            // Three points are needed: first click, NaN placeholder, second click.
            if (_clickedPoints.Count() < 3)
            {
                Console.WriteLine("Please select atleast 2 points!");
                return;
            }

            // Orders the pair so the range is ascending. Example: clicks at X 50 and then 20 are
            // swapped, and the crop loads [20, 50].
            if (Convert.ToInt32(_clickedPoints[2].X) < Convert.ToInt32(_clickedPoints[0].X))
            {
                double swap = _clickedPoints[0].X;
                _clickedPoints[0].X = _clickedPoints[2].X;
                _clickedPoints[2].X = swap;
            }

            // The first crop records the full-range marker; later crops record the current view.
            if (_executedCrops.Count() > 0)
                _executedCrops.Add(new KeyValuePair<int, int>(_dataModel.XMin, _dataModel.XMax));
            else
                _executedCrops.Add(new KeyValuePair<int, int>(0, -1));

            _dataModel.loadReporter.Report(new int[] { Convert.ToInt32(_clickedPoints[0].X), Convert.ToInt32(_clickedPoints[2].X) });
            updateZoomed();

            if (!undoButton.Enabled) undoButton.Enabled = true;
            if (!resetButton.Enabled) resetButton.Enabled = true;

            // Cleared so that the next click starts a new selection.
            _clickedPoints.Clear();
        }
        /// <summary>
        /// Shows the whole run, resumes following new samples and drops all undo history.
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e)
        {
            _dataModel.loadReporter.Report(new int[] { 0, _dataModel.dataCollection.Count() - 1 });
            updateZoomed();

            _allowUpdate = true;
            _executedCrops.Clear();
            undoIndex = 0;

            undoButton.Enabled = false;
            resetButton.Enabled = false;
        }
        /// <summary>
        /// Steps back one entry per click, newest first. Example with three crops and history e0
        /// (full), e1, e2: clicks load e2, then e1, then e0. At e0 undoIndex is 2, equal to Count −
        /// 1, so both buttons are disabled and following resumes.
        /// </summary>
        private void undoButton_Click(object sender, EventArgs e)
        {
            KeyValuePair<int, int> prev = _executedCrops[_executedCrops.Count() - 1 - undoIndex];
            int min = prev.Key;
            int max = prev.Value;

            if (max < min)
                max = _dataModel.dataCollection.Count() - 1;

            // The range is loaded after 100 ms on the UI thread. min and max are captured now, so
            // later history changes do not affect this load.
            Task.Delay(100).ContinueWith(t =>
            this.Invoke(new Action(() =>
            {
                _dataModel.loadReporter.Report(new int[] { min, max });
                updateZoomed();
            })));

            if (undoIndex >= _executedCrops.Count() - 1)
            {
                resetButton.Enabled = false;
                undoButton.Enabled = false;
                _allowUpdate = true;
            }
            undoIndex++;
        }
        /// <summary>
        /// Pans the view five samples later, clamped at the last sample. Example: with 100 samples
        /// and XMax 97, the amount is 99 − 97 = 2. The view is frozen, and button1 is enabled to
        /// return to the live window.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            _allowUpdate = false;
            int amonut = 5;
            if (!(_dataModel.XMax + 5 < _dataModel.dataCollection.Count() - 1))
                amonut = _dataModel.dataCollection.Count() - 1 - _dataModel.XMax;
            _dataModel.loadReporter.Report(new int[] { _dataModel.XMin + amonut, _dataModel.XMax + amonut });
            updateZoomed();
            button1.Enabled = true;
        }

        /// <summary>
        /// Pans five samples earlier, clamped at 0. Example: XMin 3 gives an amount of 3 and a new
        /// XMin of 0.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            _allowUpdate = false;
            int amonut = 5;
            if (!(_dataModel.XMin - 5 > 0))
                amonut = _dataModel.XMin;
            _dataModel.loadReporter.Report(new int[] { _dataModel.XMin - amonut, _dataModel.XMax - amonut });
            updateZoomed();
            button1.Enabled = true;
        }

        /// <summary>
        /// Handler of the time-window Reset button; it shows the newest window_time samples and
        /// resumes following. Example: 100 samples and window_time 30 load [69, 99]. With 20
        /// samples, 19 − 30 is not positive, so [0, 19] is loaded.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            // The scroller bindings are restored first, since a drag may have replaced them.
            scrollerChart.Base.SetBinding(Chart.ScrollHorizontalFromProperty, new System.Windows.Data.Binding
            {
                Path = new PropertyPath(nameof(_dataModel.XMin)),
                Source = _dataModel,
                Mode = System.Windows.Data.BindingMode.OneWay
            });

            scrollerChart.Base.SetBinding(Chart.ScrollHorizontalToProperty, new System.Windows.Data.Binding
            {
                Path = new PropertyPath(nameof(_dataModel.XMax)),
                Source = _dataModel,
                Mode = System.Windows.Data.BindingMode.OneWay
            });

            int amount = window_time;
            if (_dataModel.dataCollection.Count() - 1 - amount <= 0) amount = _dataModel.dataCollection.Count() - 1;

            _dataModel.loadReporter.Report(new int[]
            {
                (_dataModel.dataCollection.Count() - 1) - amount,
                _dataModel.dataCollection.Count() - 1
            });

            _allowUpdate = true;
            button1.Enabled = false;

        }

        /// <summary>
        /// 0 when the next click is the first of a pair, 1 when it completes one.
        /// </summary>
        private int click_index = 0;
        private bool mouseStretchMode = false;
        /// <summary>
        /// Ignored with an alert while a fixed window is active and the timer runs. Otherwise it
        /// records the sample nearest to the click, by X, on the measured series (Series[0]).
        /// </summary>
        private void Chart_MouseLeftButtonDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (_harmonica == false && timer.Enabled == true)
            {
                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.LIVE_SESSION_CROP_NOT_ALLOWED);
            }
            else
            {
                if (_clickedData.IsVisible == false)
                    _clickedData.Visibility = Visibility.Visible;

                CartesianChart chart = (CartesianChart)sender;
                System.Windows.Point pos = e.GetPosition(chart);
                System.Windows.Point point = LiveCharts.Wpf.Extentions.ConvertToChartValues(chart, pos);

                ChartPoint nearestPoint = LiveCharts.Helpers.Extentions.ClosestPointTo(chart.Series[0], point.X, AxisOrientation.X);
                if (nearestPoint == null) return;
                Logger.Debug("Your mouse clicked on: " + nearestPoint.X + ";" + nearestPoint.Y);
                // The first click starts a new selection with a NaN point after it. The second
                // click completes the three-point selection and, 200 ms later on the UI thread,
                // applies the crop.
                if (click_index++ == 0)
                {
                    _clickedPoints.Clear();
                    _clickedPoints.Add(new ObservablePoint() { X = nearestPoint.X, Y = nearestPoint.Y });
                    _clickedPoints.Add(new ObservablePoint() { X = Double.NaN, Y = Double.NaN });
                }
                else
                {
                    click_index = 0;
                    _clickedPoints.Add(new ObservablePoint() { X = nearestPoint.X, Y = nearestPoint.Y });

                    Task.Delay(200).ContinueWith(t =>
                    this.Invoke(new Action(() => button1_Click(null, null))));
                }
            }
        }

        /// <summary>
        /// Subscribes to mouse events of the WPF charts inside both chart hosts, so the handlers
        /// receive WPF mouse arguments.
        /// </summary>
        private void LiveSession_Load(object sender, EventArgs e)
        {
            // Runs once per click on the main chart.
            cartesianChart1.AxisX.Chart.MouseLeftButtonDown += Chart_MouseLeftButtonDown;
            // The scroller gets the drag logic, the cursor changes and the hover-panel show and
            // hide.
            scrollerChart.AxisX.Chart.MouseDown += ScrollerChart_MouseDown;
            scrollerChart.AxisX.Chart.MouseMove += ScrollerChart_MouseMove;
            scrollerChart.AxisX.Chart.MouseEnter += Chart_MouseEnter;
            scrollerChart.AxisX.Chart.MouseLeave += Chart_MouseLeave;

        }

        /// <summary>
        /// Width of the fixed window in samples (an index count, not seconds); 30 matches the
        /// initial "30 sec" choice.
        /// </summary>
        private int window_time = 30;

        /// <summary>
        /// Drives the scroller. It moves HoverPanel with the pointer and shows a resize cursor near
        /// either edge of the highlighted window. A left drag from an edge moves only that edge,
        /// and any other press loads the scroller's current scroll range into the main chart.
        /// </summary>
        private void ScrollerChart_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var chart = (CartesianChart)sender;
            if (chart.Name == cartesianChart1.Name) return;
            if (_dataModel.dataCollection.Count <= 0) return;

            System.Windows.Point pos = e.GetPosition(chart);
            System.Windows.Point point = LiveCharts.Wpf.Extentions.ConvertToChartValues(chart, pos);

            double xmin = Math.Round(scrollerChart.AxisX.Chart.ScrollHorizontalFrom);
            double xmax = Math.Round(scrollerChart.AxisX.Chart.ScrollHorizontalTo);
            double x = point.X;

            // Pixels per sample, with 1013 as the scroller's designer width. Example: 200 samples
            // give 5.065.
            double one_point_in_graph = (1013.0) / _dataModel.dataCollection.Count;

            double available_graph_space = one_point_in_graph * (xmax - xmin);
            // The inside grab zone is 10, or half the window's pixel width when that is under 20.
            // The outside zone is 0.6 of a sample's width, or half the inside zone when that is
            // smaller. Example: 200 samples and a 20-sample window give 101.3 px, so inside is 10
            // and outside 3.039. The left handle then spans xmin − 3.039 to xmin + 10.
            double sensetive_Space = available_graph_space < 20 ? available_graph_space / 2 : 10;
            double Minus_sensetive_Space = one_point_in_graph * 0.6;

            Minus_sensetive_Space = Minus_sensetive_Space > sensetive_Space ? sensetive_Space / 2 : Minus_sensetive_Space;
            // HoverPanel sits 12 px left of and 16 px below the pointer in control coordinates.
            // Near the right edge it flips to the pointer's left so it stays inside the control.
            Point position = new Point((int)(pos.X + scrollerChart.Location.X) - 12, (int)(pos.Y + scrollerChart.Location.Y) + 16);
            if (position.X >= this.Size.Width - HoverPanel.Width - 10) position.X = (int)(pos.X + scrollerChart.Location.X) + 12 - HoverPanel.Width;
            HoverPanel.Location = position;

            if (point.X >= xmin - Minus_sensetive_Space && point.X <= xmin + sensetive_Space)
            {
                // Mouse.OverrideCursor is application-wide, so the cursor stays SizeWE until a
                // later move resets it.
                Mouse.OverrideCursor = Cursors.SizeWE;
            }
            else if (point.X >= xmax - sensetive_Space && point.X <= xmax + Minus_sensetive_Space)
            {
                Mouse.OverrideCursor = Cursors.SizeWE;
            }
            else
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }

            // Without a pressed button, only the position is remembered for the next move.
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed &&
                e.RightButton != System.Windows.Input.MouseButtonState.Pressed)
            {
                previousPosition = point.X;
                return;
            }

            // Pressed but not on an edge, or the right button pressed: the scroller's own scroll
            // range (xmin, xmax) is loaded as it is.
            if (Mouse.OverrideCursor != Cursors.SizeWE || e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
            {
                this._dataModel.loadReporter.Report(new int[] { (int)xmin, (int)xmax });
                updateZoomed();
            }
            else
            {
                int prev_xmax = _dataModel.XMax;
                int prev_xmin = _dataModel.XMin;
                int points_count = _dataModel.dataCollection.Count() - 1;

                // 'U' matches no case, so nothing is loaded.
                char mode = 'U';
                if (point.X >= xmin - Minus_sensetive_Space && point.X <= xmin + sensetive_Space)
                    mode = 'L';
                if (point.X >= xmax - sensetive_Space && point.X <= xmax + Minus_sensetive_Space)
                    mode = 'R';

                // When the window is under 16 px wide both zones can overlap, so the drag
                // direction decides: moving left drags the left edge, otherwise the right edge.
                if (((prev_xmax - prev_xmin) * one_point_in_graph) < 16)
                {
                    if (point.X < previousPosition)
                        mode = 'L';
                    else
                        mode = 'R';
                }

                switch (mode)
                {
                    // Only the left edge moves. The right edge's binding to XMax is set again,
                    // because WPF drops a OneWay binding once the property is assigned locally.
                    case 'L':
                        this._dataModel.loadReporter.Report(new int[] { (int)xmin, prev_xmax });
                        updateZoomed();
                        scrollerChart.Base.SetBinding(Chart.ScrollHorizontalToProperty, new System.Windows.Data.Binding
                        {
                            Path = new PropertyPath(nameof(_dataModel.XMax)),
                            Source = _dataModel,
                            Mode = System.Windows.Data.BindingMode.OneWay
                        });
                        break;
                    // Mirror case for the right edge, which rebinds the left edge to XMin.
                    case 'R':
                        this._dataModel.loadReporter.Report(new int[] { prev_xmin, (int)xmax });
                        updateZoomed();
                        scrollerChart.Base.SetBinding(Chart.ScrollHorizontalFromProperty, new System.Windows.Data.Binding
                        {
                            Path = new PropertyPath(nameof(_dataModel.XMin)),
                            Source = _dataModel,
                            Mode = System.Windows.Data.BindingMode.OneWay
                        });
                        break;
                }
            }

            // Saved for the direction test on the next move.
            previousPosition = point.X;
        }

        /// <summary>
        /// The hover box appears only when there is data to describe.
        /// </summary>
        private void Chart_MouseEnter(object sender, EventArgs e)
        {
            if (!(_dataModel.dataCollection.Count > 0)) return;
            HoverPanel.Visible = true;
        }

        private void Chart_MouseLeave(object sender, EventArgs e)
        {
            HoverPanel.Visible = false;
        }

        /// <summary>
        /// Any press on the scroller stops following new samples and enables button1 to return to
        /// the live window.
        /// </summary>
        private void ScrollerChart_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _allowUpdate = false;
            button1.Enabled = true;
        }

        /// <summary>
        /// Handler of the timeWindow list. Indexes 0–3 give 30, 60, 600 and 1800 samples, while "60
        /// min", "Harmonica" and no selection give 3600. These are sample counts, which equal
        /// seconds only at a 1-second interval.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Logger.Debug("Index:", timeWindow.SelectedIndex, "- Text:", timeWindow.Text);
            window_time = (timeWindow.SelectedIndex == 0) ? 30
                : (timeWindow.SelectedIndex == 1) ? 60
                : (timeWindow.SelectedIndex == 2) ? 600
                : (timeWindow.SelectedIndex == 3) ? 1800
                : 3600;

            // Harmonica shows the whole run. If button1 is enabled, button1_Click_1 runs first to
            // rebind the scroller and resume following. Then graphMode returns true for every
            // point and the full range is loaded.
            if(timeWindow.SelectedIndex == 5)
            {
                if (button1.Enabled)
                    button1_Click_1(sender, null);
                _harmonica = true;
                _dataModel.graphMode = (values, index) =>
                {
                    return true;
                };
                _dataModel.loadReporter.Report(new int[] { 0, _dataModel.dataCollection.Count() - 1 });
                updateZoomed();
            }
            else
            {
                // In fixed-window mode graphMode returns true only for an index below window_time,
                // and the view is then resized so that XMax − XMin equals window_time − 1.
                _harmonica = false;
                _dataModel.graphMode = (values, index) =>
                {
                    return index < window_time;
                };
                int avaliable = _dataModel.XMax - _dataModel.XMin;
                // This branch grows the window.
                if ((window_time - 1) > avaliable)
                {
                    if (_allowUpdate)
                    {

                        // When following, XMax stays and XMin moves back, clamped at 0. Example:
                        // XMax 100 with a window of 60 gives XMin 41.
                        int new_min = _dataModel.XMax - (window_time - 1);
                        if (new_min < 0) new_min = 0;
                        _dataModel.loadReporter.Report(new int[] { new_min, _dataModel.XMax});
                        updateZoomed();
                    }
                    else
                    {
                        // When frozen, the window grows on both sides by half the shortfall and is
                        // then shifted back inside [0, last index]. Example: view [40, 60] to
                        // window 60 gives increase 39 and half 19, so [21, 79]; an odd increase
                        // loses one sample.
                        int increase = (window_time - 1) - avaliable;
                        int xmin = _dataModel.XMin - (increase / 2);
                        int xmax = _dataModel.XMax + (increase / 2);
                        if (xmin < 0)
                        {
                            int overShoot = xmin * -1;
                            xmin += overShoot;
                            xmax += overShoot;
                        }
                        if(xmax >= _dataModel.dataCollection.Count)
                        {
                            int werkelijk = _dataModel.dataCollection.Count - 1;
                            xmin -= xmax - werkelijk;
                            xmax = werkelijk;
                        }
                        if (xmin < 0) xmin = 0;

                        _dataModel.loadReporter.Report(new int[] {  xmin, xmax});
                        updateZoomed();
                    }
                }
                else
                {
                    // This branch shrinks the window; when following, XMax stays and XMin rises by
                    // the excess. Example: view [0, 599] to window 30 gives diff 570, so [570,
                    // 599].
                    int diff = avaliable - (window_time - 1);
                    if (_allowUpdate)
                    {
                        _dataModel.loadReporter.Report(new int[] { _dataModel.XMin + diff, _dataModel.XMax });
                        updateZoomed();
                    }
                    else
                    {
                        //this xmin en xmax rekenen zodat bij calculatie van andere gegevens deze kloppen
                        int increase = (avaliable - (window_time - 1));
                        // A frozen shrink takes half the excess from each side. Example: [100,
                        // 699] to window 60 gives increase 540 and half 270, so [370, 429].
                        int xmin = _dataModel.XMin + (increase / 2);
                        int xmax = _dataModel.XMax - (increase / 2);
                        if (xmin < 0)
                        {
                            int overShoot = xmin * -1;
                            xmin += overShoot;
                            xmax += overShoot;
                        }
                        if (xmax >= _dataModel.dataCollection.Count)
                        {
                            int werkelijk = _dataModel.dataCollection.Count - 1;
                            xmin -= xmax - werkelijk;
                            xmax = werkelijk;
                        }
                        if (xmin < 0) xmin = 0;
                        _dataModel.loadReporter.Report(new int[] { xmin, xmax});
                        updateZoomed();
                    }
                }

                // Rebound after every fixed-window change so that the scroller highlight follows
                // the new XMin and XMax.
                scrollerChart.Base.SetBinding(Chart.ScrollHorizontalFromProperty, new System.Windows.Data.Binding
                {
                    Path = new PropertyPath(nameof(_dataModel.XMin)),
                    Source = _dataModel,
                    Mode = System.Windows.Data.BindingMode.OneWay
                });

                scrollerChart.Base.SetBinding(Chart.ScrollHorizontalToProperty, new System.Windows.Data.Binding
                {
                    Path = new PropertyPath(nameof(_dataModel.XMax)),
                    Source = _dataModel,
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
            }
        }

        /// <summary>
        /// Returns labels, data and chart series to their empty state after a save or discard. The
        /// min and max series points are zeroed so the labels and separator step start fresh in the
        /// next session. It writes labels directly, so it must run on the UI thread.
        /// </summary>
        private void cleanData()
        {
            NotificationManager.Instance.SendInfoNotification("Cleaning up...");
            memoField.Text = "";
            machineIdLabel.Text = "N/A";
            serialCode.Text = "N/A";
            minTotal.Text = "N/A";
            maxTotal.Text = "N/A";
            stdevTotal.Text = "N/A";
            deltaTotal.Text = "N/A";
            avgTotal.Text = "N/A";
            minZoomed.Text = "N/A";
            maxZoomed.Text = "N/A";
            stdevZoomed.Text = "N/A";
            deltaZoomed.Text = "N/A";
            avgZoomed.Text = "N/A";
            recentTemp.Text = "N/A";
            datumLabel.Text = "";
            _dataModel.dataCollection.Clear();
            _dataModel.maxData[0].Y = 0;
            _dataModel.maxData[1].Y = 0;
            _dataModel.maxData[1].X = 0;
            _dataModel.minData[0].Y = 0;
            _dataModel.minData[1].Y = 0;
            _dataModel.minData[1].X = 0;
            minWeergave.Text = "";
            maxWeergave.Text = "";
            _clickedPoints.Clear();
            _mesuredData.Values.Clear();
            scrollerChart.Series[0].Values.Clear();
        }

        /// <summary>
        /// Same as RunMenuDiscard but without the colour update.
        /// </summary>
        public void button7_Click(object sender, EventArgs e)
        {
            // Handler of the Save/Discard button; a saved session is handed to the records
            // manager.
            DiscardOrSaveSession((bool saved) =>
            {
                if (saved == true)
                {
                    OBBENIAEnvironment.Instance.GetFormManager().GetRecordsManager().AddDatabaseRecord(_info);
                }
            });
        }


        /// <summary>
        /// Exports the current, possibly unsaved session in the format chosen in exportSelection.
        /// The record id is −1 because nothing is stored in the database here. The export folder is
        /// created first when it is missing.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder()))
                Directory.CreateDirectory(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder());

            MeasurementInformation info = new MeasurementInformation
                (
                    -1,
                    Convert.ToInt32(interval.Text),
                    machineIdLabel.Text,
                    memoField.Text,
                    StartTime,
                    _dataModel.dataCollection,
                    comboBox1.Text,
                    serialCode.Text
                );

            // Stays empty for any other selection text, which is reported as a failure below.
            String result = String.Empty;
            switch (exportSelection.Text)
            {
                case ("CSV"):
                    result = ExportHelper.createReadableCsv(
                        OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(),
                        new MeasurementInformation[] { info });
                    break;
                case ("EXCEL"):
                    result = ExportHelper.createReadableXls(
                        OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(),
                        new MeasurementInformation[] { info });
                    break;
                case ("SQL"):
                    result = ExportHelper.createSQL(
                        OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(),
                        new MeasurementInformation[] { info });
                    break;
                // Image and PDF formats use a screenshot from CaptureScreen, not the recorded
                // data.
                case ("PNG"):
                    result = PrinterManager.Instance.printPNG(
                        OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(),
                        CaptureScreen(), true);
                    break;
                case ("JPEG"):
                    result = PrinterManager.Instance.printJPEG(
                        OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(),
                        CaptureScreen(), true);
                    break;
                case ("PDF"):
                    result = PrinterManager.Instance.printPDF(
                        OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetExportFolder(),
                        CaptureScreen(),
                        this.memoField.Text,
                        false);
                    break;
            }

            // A result longer than one character counts as success, and that text is inserted into
            // the success message.
            if (result.Length > 1)
                NotificationManager.Instance.SendInfoNotification(String.Format(ApplicationLanguage.EXPORT_SUCCES, result));
            else
                NotificationManager.Instance.SendAlertNotification(ApplicationLanguage.EXPORT_FAILED);
        }

        /// <summary>
        /// Copies screen pixels over the content panel, so anything covering that area appears in
        /// the image. The origin is the form's location plus the panel's location inside it, and
        /// the caller owns the returned bitmap.
        /// </summary>
        private Bitmap CaptureScreen()
        {
            Size size = OBBENIAEnvironment.Instance.GetFormManager().getContentPanel().Size;
            Graphics graph1 = this.CreateGraphics();
            Bitmap image1 = new Bitmap(size.Width, size.Height, graph1);
            Graphics graph2 = Graphics.FromImage(image1);
            graph2.CopyFromScreen(OBBENIAEnvironment.Instance.GetFormManager().Location.X + OBBENIAEnvironment.Instance.GetFormManager().getContentPanel().Location.X,
                                  OBBENIAEnvironment.Instance.GetFormManager().Location.Y + OBBENIAEnvironment.Instance.GetFormManager().getContentPanel().Location.Y,
                                  0, 0, size);
            graph2.Dispose();
            graph1.Dispose();
            return image1;
        }

        /// <summary>
        /// Reloads the operator list from settings each time the list opens; the chosen text is
        /// saved and exported with the session.
        /// </summary>
        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().getOperators().ToArray());
        }

        /// <summary>
        /// Puts the controls back into their idle state after a save or discard: Start is enabled,
        /// and Stop, Save/Discard, crop, undo, window and export controls are disabled. Following
        /// of new samples resumes.
        /// </summary>
        private void buttonReset()
        {
            saveSessionButton.Visible = false;
            discardSessionButton.Visible = false;
            toggleDiscardOrSave(false);
            toggleStartSession();

            startSessionButton.Visible = true;

            StopSessionButton.Enabled = false;
            StopSessionButton.Visible = false;

            _allowUpdate = true;
            resetButton.Enabled = false;
            undoButton.Enabled = false;
            button1.Enabled = false;
            timeWindow.Enabled = false;

            exportBtn.Enabled = false;
        }

        /// <summary>
        /// The interval label is the only source of the period. StartScheduler reads it for the
        /// timer, and the axis formatters and statistics read it on every use, so a change
        /// mid-session relabels earlier samples.
        /// </summary>
        internal void setInterval(decimal value)
        {
            this.interval.Text = value.ToString();
        }

        /// <summary>
        /// Sets the same graphMode as the timeWindow handler but leaves the current view range
        /// unchanged. Any text other than "Harmonica" selects the fixed window of window_time
        /// samples.
        /// </summary>
        internal void setGraphMode(string text)
        {
            if(text.Equals("Harmonica"))
            {
                _harmonica = true;
                _dataModel.graphMode = (values, index) =>
                {
                    return true;
                };
            }else
            {
                _harmonica = false;
                _dataModel.graphMode = (values, index) =>
                {
                    return index < window_time;
                };
            }
        }
    }
}
