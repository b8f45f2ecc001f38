/*
 * Base for settings rows: a XAML-defined gesture grid with a title label, an optional description
 * label, and a slot that derived rows fill through SetContent. A tap or long press first notifies
 * TapReportSource or LongPressReportSource, which hold the assigned command and parameter. It then
 * calls the virtual OnTapped or OnLongPressed, which raise the Tapped and LongPressed events. Each
 * title or description property routes its change to ApplyTitle or ApplyDescription, and these
 * rewrite every property of that label from the bindable store. Derived rows override OnTapped and
 * call the base to keep the event firing.
 */
using System.ComponentModel;
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Controls
{
    public partial class SettingsEntryItemBase : SettingsGestureGrid
    {
        public SettingsEntryItemBase()
        {
            InitializeComponent();
            // The actions return a completed task because their work is synchronous. The report
            // source always runs before the virtual hook, so it sees taps that a read-only derived
            // row then ignores.
            ConfigureGesture(
                tapAction: () => { TapReportSource.OnTapped(); OnTapped(); return Task.CompletedTask; },
                longPressAction: () => { LongPressReportSource.OnTapped(); OnLongPressed(); return Task.CompletedTask; });
            // Makes the row span two rows of a parent Grid.
            Grid.SetRowSpan(this, 2);
        }

        #region Events
        /// <summary>
        /// Raised from OnTapped, after the tap report source has been notified.
        /// </summary>
        public event EventHandler Tapped;
        /// <summary>
        /// Raised from OnLongPressed, after LongPressReportSource has been notified.
        /// </summary>
        public event EventHandler LongPressed;
        #endregion
        #region Methods
        protected void SetContent(View view)
        {
            // Derived rows call this to put their own view into the row's content host.
            Content.Content = view;
        }
        #endregion

        #region Bindable Properties

        /// <summary>
        /// Null by default. On every ApplyTitle the title label takes whatever is stored here, null
        /// included.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                nameof(Title),
                typeof(string),
                typeof(SettingsEntryItemBase),
                null,
                propertyChanged: OnTitleChanged);

        public static readonly BindableProperty TitleColorProperty =
            BindableProperty.Create(
                nameof(TitleColor),
                typeof(Color),
                typeof(SettingsEntryItemBase),
                Colors.Black,
                propertyChanged: OnTitleAppearanceChanged);

        public static readonly BindableProperty TitleFontSizeProperty =
            BindableProperty.Create(
                nameof(TitleFontSize),
                typeof(double),
                typeof(SettingsEntryItemBase),
                16d,
                propertyChanged: OnTitleAppearanceChanged);

        public static readonly BindableProperty TitleFontAttributesProperty =
            BindableProperty.Create(
                nameof(TitleFontAttributes),
                typeof(FontAttributes),
                typeof(SettingsEntryItemBase),
                FontAttributes.None,
                propertyChanged: OnTitleAppearanceChanged);

        /// <summary>
        /// A null description hides the label whenever ApplyDescription runs.
        /// </summary>
        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create(
                nameof(Description),
                typeof(string),
                typeof(SettingsEntryItemBase),
                null,
                propertyChanged: OnDescriptionChanged);

        public static readonly BindableProperty DescriptionColorProperty =
            BindableProperty.Create(
                nameof(DescriptionColor),
                typeof(Color),
                typeof(SettingsEntryItemBase),
                Colors.Gray,
                propertyChanged: OnDescriptionAppearanceChanged);

        public static readonly BindableProperty DescriptionFontSizeProperty =
            BindableProperty.Create(
                nameof(DescriptionFontSize),
                typeof(double),
                typeof(SettingsEntryItemBase),
                12d,
                propertyChanged: OnDescriptionAppearanceChanged);

        public static readonly BindableProperty DescriptionFontAttributesProperty =
            BindableProperty.Create(
                nameof(DescriptionFontAttributes),
                typeof(FontAttributes),
                typeof(SettingsEntryItemBase),
                FontAttributes.None,
                propertyChanged: OnDescriptionAppearanceChanged);

        /// <summary>
        /// Alignment changes use the same handlers as the text, and those reapply the whole label
        /// anyway.
        /// </summary>
        public static readonly BindableProperty TitleAlignmentProperty =
            BindableProperty.Create(
                nameof(TitleAlignment),
                typeof(TextAlignment),
                typeof(SettingsEntryItemBase),
                defaultValue: TextAlignment.Start,
                propertyChanged: OnTitleChanged);

        public static readonly BindableProperty DescriptionAlignmentProperty =
            BindableProperty.Create(
                nameof(DescriptionAlignment),
                typeof(TextAlignment),
                typeof(SettingsEntryItemBase),
                defaultValue: TextAlignment.Start,
                propertyChanged: OnDescriptionChanged);
        #endregion
        #region BindableProperties Implementation
        public string Title { set => SetValue(TitleProperty, value); }
        public Color TitleColor { set => SetValue(TitleColorProperty, value); }
        public double TitleFontSize { set => SetValue(TitleFontSizeProperty, value); }
        public FontAttributes TitleFontAttributes { set => SetValue(TitleFontAttributesProperty, value); }
        public string Description { set => SetValue(DescriptionProperty, value); }
        public Color DescriptionColor { set => SetValue(DescriptionColorProperty, value); }
        public double DescriptionFontSize { set => SetValue(DescriptionFontSizeProperty, value); }
        public FontAttributes DescriptionFontAttributes { set => SetValue(DescriptionFontAttributesProperty, value); }
        public TextAlignment TitleAlignment { set => SetValue(TitleAlignmentProperty, value); }
        public TextAlignment DescriptionAlignment { set => SetValue(DescriptionAlignmentProperty, value); }
        #endregion

        /// <summary>
        /// Writes the value into this control's resources under VerticalLayoutOptions, so elements
        /// that look up that key pick it up. There is no bindable store behind this property.
        /// </summary>
        public LayoutOptions ValueVerticalAlignment
        {
            set
            {
                Resources["VerticalLayoutOptions"] = value;
                OnPropertyChanged(nameof(ValueVerticalAlignment));
            }
        }

        /// <summary>
        /// Overrides should call the base to keep Tapped raised. SettingsCheckBox and
        /// SettingsColorPicker do so after their read-only check.
        /// </summary>
        protected virtual void OnTapped()
        {
            Tapped?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void OnLongPressed()
        {
            // Creates a fresh EventArgs for each long press.
            LongPressed?.Invoke(this, new());
        }

        /// <summary>
        /// Changes to the title, its alignment and its appearance all end in ApplyTitle. The two
        /// static handlers differ only in name.
        /// </summary>
        private static void OnTitleChanged(
            BindableObject bindable,
            object oldValue,
            object newValue)
        {
            ((SettingsEntryItemBase)bindable).ApplyTitle();
        }

        private static void OnTitleAppearanceChanged(
            BindableObject bindable,
            object oldValue,
            object newValue)
        {
            ((SettingsEntryItemBase)bindable).ApplyTitle();
        }

        private static void OnDescriptionChanged(
            BindableObject bindable,
            object oldValue,
            object newValue)
        {
            ((SettingsEntryItemBase)bindable).ApplyDescription();
        }

        private static void OnDescriptionAppearanceChanged(
            BindableObject bindable,
            object oldValue,
            object newValue)
        {
            ((SettingsEntryItemBase)bindable).ApplyDescription();
        }

        /// <summary>
        /// Reads every value, defaults included, so the first change to any title property also
        /// applies the default color, size and weight.
        /// </summary>
        private void ApplyTitle()
        {
            TitleLabel.Text = (string)GetValue(TitleProperty);
            TitleLabel.TextColor = (Color)GetValue(TitleColorProperty);
            TitleLabel.FontSize = (double)GetValue(TitleFontSizeProperty);
            TitleLabel.FontAttributes = (FontAttributes)GetValue(TitleFontAttributesProperty);
            TitleLabel.HorizontalTextAlignment = (TextAlignment)GetValue(TitleAlignmentProperty);
        }

        private void ApplyDescription()
        {
            string description = (string)GetValue(DescriptionProperty);
            // Only null hides the description. An empty string keeps the label visible with no
            // text.
            bool isVisible = description != null;
            DescriptionLabel.Text = description;
            DescriptionLabel.IsVisible = isVisible;
            DescriptionLabel.TextColor = (Color)GetValue(DescriptionColorProperty);
            DescriptionLabel.FontSize = (double)GetValue(DescriptionFontSizeProperty);
            DescriptionLabel.FontAttributes = (FontAttributes)GetValue(DescriptionFontAttributesProperty);
            DescriptionLabel.HorizontalTextAlignment = (TextAlignment)GetValue(DescriptionAlignmentProperty);
        }

        /// <summary>
        /// The command and its parameter go to the report source that the gesture notifies before
        /// the virtual hook runs.
        /// </summary>
        public ICommand Command
        {
            set => TapReportSource.Command = value;
        }

        public object CommandParameter
        {
            set => TapReportSource.CommandParameter = value;
        }

        public ICommand LongPressCommand
        {
            set => LongPressReportSource.Command = value;
        }

        public object LongPressCommandParameter
        {
            set => LongPressReportSource.CommandParameter = value;
        }
    }
}
