/*
 * Holds the full configuration of one dashboard element as private fields with defaults. Each
 * field is exposed by a get/set property, covering the element's kind and data sources, name and
 * placement, size and value range, threshold sounds, frame and text styling, gauge geometry,
 * colored ranges, needle, chart and multichart options, warning colors and list layout. Every
 * setter only calls Set(ref field, value), so any INotifyPropertyChanged notification raised on
 * assignment comes from that one call. Most properties are tagged VisualStyle, ColorStyle or both.
 * No member shown here reads another, so each setting is stored independently and no order of
 * assignment is required.
 */
using CarScannerMaui.Controls;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;

namespace CarScannerMaui.Dashboard.Models;

public partial class DashboardItem : System.ComponentModel.INotifyPropertyChanged
{
    /// <summary>
    /// Starts as Undefined, so a newly constructed item has no concrete kind until ItemType is
    /// assigned. The setter passes any enum value, including Undefined, straight to Set.
    /// </summary>
    DashboardItemTypes itemType = DashboardItemTypes.Undefined;
    /// <summary>
    /// The empty collection expression makes DataSources an empty List rather than null on a new
    /// item. Only assigning a whole new list goes through the setter and Set. Adding or removing
    /// entries edits the same List&lt;T&gt; object without calling either.
    /// </summary>
    List<DashboardItemDataSource> dataSources = [];
    /// <summary>
    /// Empty rather than null by default. It is stored apart from overrideName, so setting either
    /// one never changes the other.
    /// </summary>
    string customName = string.Empty;
    bool overrideName = false;
    /// <summary>
    /// Two fields declared on one line, each with its own property and its own Set call, so moving
    /// an item on both axes takes two separate assignments. Both start at 0. Like CustomName,
    /// OverrideName and DataSources, the properties over these fields carry no style attribute.
    /// </summary>
    double positionX = 0.0d, positionY = 0.0d;
    /// <summary>
    /// Desired width and height both start at 0. The setters hand zero or negative values to Set
    /// without any check of their own.
    /// </summary>
    double desiredWidth = 0.0d, desiredHeight = 0.0d;
    /// <summary>
    /// Both bounds default to 0, so a new item stores an empty 0..0 range. The setters never
    /// compare the two, so whatever order the caller assigns is kept as given.
    /// </summary>
    double maximum = 0.0d, minimum = 0.0d;
    /// <summary>
    /// Off by default. It is stored apart from maximum and minimum, which keep their values whether
    /// this flag is true or false.
    /// </summary>
    bool useCustomMinMax = false;
    /// <summary>
    /// False by default, independent of every formatting and font field that shapes the value text.
    /// </summary>
    bool showValue = false;
    /// <summary>
    /// The high and low sounds form two parallel triples of flag, sound name and start value:
    /// playSoundHigh, soundNameHigh and soundStart, then playSoundLow, soundNameLow and
    /// soundStartLow. The high start field has no High suffix, while the low one has Low. All six
    /// start disabled, empty or 0.
    /// </summary>
    bool playSoundHigh = false;
    string soundNameHigh = string.Empty;
    double soundStart = 0.0d;
    bool playSoundLow = false;
    string soundNameLow = string.Empty;
    double soundStartLow = 0.0d;
    /// <summary>
    /// Off by default. The gradient colors, offsets, points, radial flag and radius further down
    /// keep their own defaults whatever this flag holds.
    /// </summary>
    bool showGradientBackground = false;
    /// <summary>
    /// Frame size starts at 0, as does cornerRadius further down. Both are doubles, and nothing
    /// here ties one to the other.
    /// </summary>
    double frameSize = 0.0d;
    /// <summary>
    /// Color.FromArgb with a six-digit hex string gives an opaque RGB color. Every color default in
    /// this class uses six digits, so all of them start fully opaque. This background default is
    /// #222222, against a #BBBBBB frame.
    /// </summary>
    Color backgroundColor = Color.FromArgb("#222222");
    Color frameColor = Color.FromArgb("#BBBBBB");
    /// <summary>
    /// Title, units and gauge label text all default to white #FFFFFF, while the value text below
    /// starts yellow #FFFF00.
    /// </summary>
    Color titleTextColor = Color.FromArgb("#FFFFFF");
    /// <summary>
    /// The title, value, units and gauge label font sizes all default to 0, unlike listItemFontSize
    /// further down, which starts at 24.
    /// </summary>
    double titleFontSize = 0.0d;
    Color valueNormalTextColor = Color.FromArgb("#FFFF00");
    double valueFontSize = 0.0d;
    Color unitsTextColor = Color.FromArgb("#FFFFFF");
    double unitsFontSize = 0.0d;
    /// <summary>
    /// Gauge label color and gauge tick color share the #FFFFFF default, but they are separate
    /// fields, so changing one leaves the other white.
    /// </summary>
    Color gaugeLabelColor = Color.FromArgb("#FFFFFF");
    double gaugeLabelFontSize = 0.0d;
    Color gaugeRimColor = Color.FromArgb("#555555");
    Color gaugeTickColor = Color.FromArgb("#FFFFFF");
    /// <summary>
    /// Backs ValueUseLCDFont, whose Obsolete attribute points to ValueFontName. The flag still
    /// passes through Set like every other field, and nothing in this class keeps it in step with
    /// valueFontName.
    /// </summary>
    bool valueUseLCDFont = false;
    double linearScaleSize = 0.0d;
    /// <summary>
    /// The indicator style starts as Knob. The line indicator thickness just below starts at 0, and
    /// so does linearScaleSize above.
    /// </summary>
    LinearGaugeIndicatorStyle linearGaugeIndicatorStyle = LinearGaugeIndicatorStyle.Knob;
    double linearLineIndicatorThickness = 0.0d;
    /// <summary>
    /// Stored as a plain int that defaults to 0. The setter accepts any integer, negatives
    /// included.
    /// </summary>
    int valueFormat = 0;
    /// <summary>
    /// The knob color #444444 is a separate field from gaugeKnobShader further down, and each keeps
    /// its own default.
    /// </summary>
    Color gaugeKnobColor = Color.FromArgb("#444444");
    /// <summary>
    /// False by default. Below it, segmentCount starts at 0 and customInterval at 0, with
    /// useCustomInterval off.
    /// </summary>
    bool linearOrientationHorizontal = false;
    int segmentCount = 0;
    /// <summary>
    /// The interval and its flag are kept apart. Turning useCustomInterval on does not itself
    /// change the stored interval, which stays 0 until assigned.
    /// </summary>
    double customInterval = 0.0d;
    bool useCustomInterval = false;
    double cornerRadius = 0.0d;
    /// <summary>
    /// Min/max display and average display are two independent flags, both off. They share this
    /// font size, which starts at 0, and the minMaxAvgColor default of #FFFFFF.
    /// </summary>
    double minMaxAvgFontSize = 0.0d;
    bool showMinMax = false;
    bool showAvg = false;
    Color minMaxAvgColor = Color.FromArgb("#FFFFFF");
    /// <summary>
    /// A third, separate switch next to showMinMax and showAvg. Setting it changes neither of the
    /// display flags.
    /// </summary>
    bool setMinMaxAvgOnlyVisibleArea = false;
    /// <summary>
    /// The default gradient runs from red #FF0000 to blue #0000FF. Both offset points below start
    /// at 0, the same position.
    /// </summary>
    Color gradientColor1 = Color.FromArgb("#FF0000");
    Color gradientColor2 = Color.FromArgb("#0000FF");
    double gradientOffsetPoint1 = 0.0d;
    double gradientOffsetPoint2 = 0.0d;
    /// <summary>
    /// A flag of its own, separate from showMinMaxPointers and showMinMax, so each of the three can
    /// be toggled without touching the others.
    /// </summary>
    bool gaugeShowMinMaxMarkers = false;
    /// <summary>
    /// Both default points share Y = 1.0 and differ only in X, from 0.2 to 0.8, a span of 0.6.
    /// Point is a struct, so the getter returns a copy. Changing one coordinate means assigning a
    /// whole new Point through the property, which keeps the change going through Set.
    /// </summary>
    Point gradientStartPoint = new(0.2d, 1.0d);
    Point gradientEndPoint = new(0.8d, 1.0d);
    /// <summary>
    /// The pointer width of 0.09 and the rim width of 0.1 start as nonzero fractions, unlike most
    /// of the sizes above.
    /// </summary>
    double ciruclarGaugePointerWidth = 0.09d;
    double ciruclarGaugeRimWidth = 0.1d;
    /// <summary>
    /// The blue, green and red ranges follow the same layout: a visibility flag that starts off, a
    /// color, and start and end values that both start at 0. A range switched on without bounds
    /// therefore stores an empty 0..0 span. The blue color field is named gaugeBlueLineColor, where
    /// the green and red ones use RangeColor.
    /// </summary>
    bool gaugeBlueRangeVisible = false;
    Color gaugeBlueLineColor = Color.FromArgb("#0000FF");
    double gaugeBlueRangeStartValue = 0.0d;
    double gaugeBlueRangeEndValue = 0.0d;
    /// <summary>
    /// Min/max pointers default to off, with their color minMaxPointersColor starting at #FF0000.
    /// </summary>
    bool showMinMaxPointers = false;
    Color chartAxisLinesColor = Color.FromArgb("#888888");
    Color minMaxPointersColor = Color.FromArgb("#FF0000");
    /// <summary>
    /// The chart item type starts as Default. liveDataShowTime and chartLineWidth both start at 10
    /// and are plain ints with no unit stated in the code. The value starts away from the centre
    /// because chartValuePositionCenter is false.
    /// </summary>
    ChartItemTypes chartItemType = ChartItemTypes.Default;
    int liveDataShowTime = 10;
    bool chartValuePositionCenter = false;
    int chartLineWidth = 10;
    /// <summary>
    /// Low and high warnings come in two parallel sets, one for the value text and one for the
    /// background. Each set has a color (blue for low, red for high), a change-color flag that
    /// starts off, and a start threshold that starts at 0. Nothing here orders the low and high
    /// thresholds, and each of the four flags is stored on its own.
    /// </summary>
    Color lowWarningValueColor = Color.FromArgb("#0000FF");
    Color highWarningValueColor = Color.FromArgb("#FF0000");
    bool lowWarningValueChangeColor = false;
    bool highWarningValueChangeColor = false;
    double lowWarningValueStart = 0.0d;
    double highWarningValueStart = 0.0d;
    Color lowWarningBackgroundColor = Color.FromArgb("#0000FF");
    Color highWarningBackgroundColor = Color.FromArgb("#FF0000");
    bool lowWarningBackgroundChangeColor = false;
    bool highWarningBackgroundChangeColor = false;
    double lowWarningBackgroundStart = 0.0d;
    double highWarningBackgroundStart = 0.0d;
    /// <summary>
    /// Grid lines start at thickness 1.0 with color #444444. The axis lines start at thickness 0,
    /// and their color #888888 is declared earlier, beside minMaxPointersColor.
    /// </summary>
    Color chartGridLinesColor = Color.FromArgb("#444444");
    double chartGridLinesThickness = 1.0d;
    double chartAxisLineThickness = 0.0d;
    /// <summary>
    /// Arc is the default gauge shape.
    /// </summary>
    GaugeShapeType gaugeShapeType = GaugeShapeType.Arc;
    bool gaugeGreenRangeVisible = false;
    Color gaugeGreenRangeColor = Color.FromArgb("#00FF00");
    double gaugeGreenRangeStartValue = 0.0d;
    double gaugeGreenRangeEndValue = 0.0d;
    bool gaugeRedRangeVisible = false;
    Color gaugeRedRangeColor = Color.FromArgb("#FF0000");
    double gaugeRedRangeStartValue = 0.0d;
    double gaugeRedRangeEndValue = 0.0d;
    /// <summary>
    /// Needle style starts as Default.
    /// </summary>
    GaugeNeedleStyle gaugeNeedleStyle = GaugeNeedleStyle.Default;
    /// <summary>
    /// Written as the fraction 2.0d / 22.0d of two constants, so the field starts at about 0.0909.
    /// Changing either operand changes the default ratio directly.
    /// </summary>
    double gaugeNeedleKnobWidthRatio = 2.0d / 22.0d;
    /// <summary>
    /// Animation is off by default, yet animationSpeedMs still holds 400. The speed is stored
    /// whether or not animateNeedle is set.
    /// </summary>
    bool animateNeedle = false;
    double animationSpeedMs = 400.0d;
    /// <summary>
    /// The shared chart color #FFFF00 is stored even while multichartUseSharedColor is false.
    /// Switching the flag leaves this color unchanged.
    /// </summary>
    Color multichartSharedColor = Color.FromArgb("#FFFF00");
    bool multichartUseSharedColor = false;
    /// <summary>
    /// Radial gradient is off by default. Its radius already holds 0.8, so turning the flag on
    /// without assigning a radius leaves the stored radius at 0.8.
    /// </summary>
    bool gradientRadial = false;
    double gradientRadialRadius = 0.8d;
    /// <summary>
    /// The rim, needle, inner background and knob each have their own ShadersCollection field, all
    /// starting at Default. Changing one shader leaves the other three untouched.
    /// </summary>
    ShadersCollection gaugeRimShader = ShadersCollection.Default;
    ShadersCollection gaugeNeedleShader = ShadersCollection.Default;
    /// <summary>
    /// The inner gauge background starts black #000000, separate from the item-level
    /// backgroundColor of #222222.
    /// </summary>
    Color gaugeInnerBackgroundColor = Color.FromArgb("#000000");
    ShadersCollection gaugeInnerBackgroundShader = ShadersCollection.Default;
    ShadersCollection gaugeKnobShader = ShadersCollection.Default;
    /// <summary>
    /// The title position starts as Inside. Its property and ProgressFillWithPointerLength carry no
    /// style attribute.
    /// </summary>
    DashboardItemTitlePositions dashboardItemTitlePosition = DashboardItemTitlePositions.Inside;
    /// <summary>
    /// Starts at 0.10, a nonzero fraction.
    /// </summary>
    double progressFillWithPointerLength = 0.10d;
    /// <summary>
    /// Value, title and units each start with FontAttributes.None here and FontNames.DejaVu below,
    /// while list items start with Roboto.
    /// </summary>
    FontAttributes valueFontAttributes = FontAttributes.None;
    FontAttributes titleFontAttributes = FontAttributes.None;
    FontAttributes unitsFontAttributes = FontAttributes.None;
    /// <summary>
    /// Both gauge text offsets start at 0. They are declared on one line but have separate
    /// properties and separate Set calls.
    /// </summary>
    double gaugeTextXOffset = 0.0d, gaugeTextYOffset = 0.0d;
    /// <summary>
    /// Tick length and tick thickness both default to 0.03, range thickness to 0.1 and label gap to
    /// 0.05. All four are doubles, and the setters apply no bounds.
    /// </summary>
    double gaugeTickLength = 0.03d;
    double gaugeTickThickness = 0.03d;
    double gaugeRangesThickness = 0.1d;
    double gaugeLabelGapFactor = 0.05d;
    FontNames valueFontName = FontNames.DejaVu;
    FontNames titleFontName = FontNames.DejaVu;
    FontNames unitsFontName = FontNames.DejaVu;
    /// <summary>
    /// Four minor ticks by default. The field is an int, and its setter has no range check.
    /// </summary>
    int gaugeMinorTicksCount = 4;
    /// <summary>
    /// The list options start with separators off and colored #666666, item font size 24, no font
    /// attributes, Roboto, and the title hidden. Each is stored separately from the value, title
    /// and units text settings.
    /// </summary>
    bool listDisplaySeparators = false;
    Color listSeparatorColor = Color.FromArgb("#666666");
    double listItemFontSize = 24.0d;
    bool listDisplayTitle = false;
    FontAttributes listItemFontAttributes = FontAttributes.None;
    FontNames listItemFontName = FontNames.Roboto;
    /// <summary>
    /// Content padding is an int, unlike the double sizes elsewhere, and starts at 0.
    /// </summary>
    int contentPadding = 0;
    /// <summary>
    /// Starts at 10. Like the other int fields, it goes to Set without a lower or upper bound.
    /// </summary>
    int titleMaxLines = 10;

    /// <summary>Тип элемента</summary>
    [VisualStyle]
    public DashboardItemTypes ItemType { get => itemType; set => Set(ref itemType, value); }
    /// <summary>Источники данных</summary>
    public List<DashboardItemDataSource> DataSources { get => dataSources; set => Set(ref dataSources, value); }
    /// <summary>Название</summary>
    public string CustomName { get => customName; set => Set(ref customName, value); }
    /// <summary>Переопределить имя</summary>
    public bool OverrideName { get => overrideName; set => Set(ref overrideName, value); }
    /// <summary>Позиция X</summary>
    public double PositionX { get => positionX; set => Set(ref positionX, value); }
    /// <summary>Позиция Y</summary>
    public double PositionY { get => positionY; set => Set(ref positionY, value); }
    /// <summary>Желаемая ширина</summary>
    [VisualStyle]
    public double DesiredWidth { get => desiredWidth; set => Set(ref desiredWidth, value); }
    /// <summary>Желаемая высота</summary>
    [VisualStyle]
    public double DesiredHeight { get => desiredHeight; set => Set(ref desiredHeight, value); }
    /// <summary>Максимум</summary>
    [VisualStyle]
    public double Maximum { get => maximum; set => Set(ref maximum, value); }
    /// <summary>Минимум</summary>
    [VisualStyle]
    public double Minimum { get => minimum; set => Set(ref minimum, value); }
    /// <summary>Употреблять пользовательские граничные значения</summary>
    [VisualStyle]
    public bool UseCustomMinMax { get => useCustomMinMax; set => Set(ref useCustomMinMax, value); }
    /// <summary>Показать значение</summary>
    [VisualStyle]
    public bool ShowValue { get => showValue; set => Set(ref showValue, value); }
    /// <summary>Звук шкалы</summary>
    [VisualStyle]
    public bool PlaySoundHigh { get => playSoundHigh; set => Set(ref playSoundHigh, value); }
    /// <summary>Имя файла звуковой шкалы</summary>
    [VisualStyle]
    public string SoundNameHigh { get => soundNameHigh; set => Set(ref soundNameHigh, value); }
    /// <summary>Начало звуковой шкалы</summary>
    [VisualStyle]
    public double SoundStart { get => soundStart; set => Set(ref soundStart, value); }
    /// <summary>Звук шкалы</summary>
    [VisualStyle]
    public bool PlaySoundLow { get => playSoundLow; set => Set(ref playSoundLow, value); }
    /// <summary>Имя файла звуковой шкалы</summary>
    [VisualStyle]
    public string SoundNameLow { get => soundNameLow; set => Set(ref soundNameLow, value); }
    /// <summary>Начало звуковой шкалы</summary>
    [VisualStyle]
    public double SoundStartLow { get => soundStartLow; set => Set(ref soundStartLow, value); }
    /// <summary>Показать градиентный фон</summary>
    [VisualStyle]
    public bool ShowGradientBackground { get => showGradientBackground; set => Set(ref showGradientBackground, value); }
    /// <summary>Размер рамки</summary>
    [VisualStyle]
    public double FrameSize { get => frameSize; set => Set(ref frameSize, value); }
    /// <summary>Цвет фона</summary>
    [ColorStyle]
    public Color BackgroundColor { get => backgroundColor; set => Set(ref backgroundColor, value); }
    /// <summary>Цвет рамки</summary>
    [ColorStyle]
    public Color FrameColor { get => frameColor; set => Set(ref frameColor, value); }
    /// <summary>Цвет текста заголовка</summary>
    [ColorStyle]
    public Color TitleTextColor { get => titleTextColor; set => Set(ref titleTextColor, value); }
    /// <summary>Размер шрифта заголовка</summary>
    [VisualStyle]
    public double TitleFontSize { get => titleFontSize; set => Set(ref titleFontSize, value); }
    /// <summary>Цвет текста значения</summary>
    [ColorStyle]
    public Color ValueNormalTextColor { get => valueNormalTextColor; set => Set(ref valueNormalTextColor, value); }
    /// <summary>Размер шрифта значения</summary>
    [VisualStyle]
    public double ValueFontSize { get => valueFontSize; set => Set(ref valueFontSize, value); }
    /// <summary>Цвет текста единиц</summary>
    [VisualStyle]
    [ColorStyle]
    public Color UnitsTextColor { get => unitsTextColor; set => Set(ref unitsTextColor, value); }
    /// <summary>Размер шрифта единиц</summary>
    [VisualStyle]
    public double UnitsFontSize { get => unitsFontSize; set => Set(ref unitsFontSize, value); }
    /// <summary>Цвет подписей шкалы</summary>
    [ColorStyle]
    [VisualStyle]
    public Color GaugeLabelColor { get => gaugeLabelColor; set => Set(ref gaugeLabelColor, value); }
    /// <summary>Размер шрифта подписей</summary>
    [VisualStyle]
    public double GaugeLabelFontSize { get => gaugeLabelFontSize; set => Set(ref gaugeLabelFontSize, value); }
    /// <summary>Цвет обода</summary>
    [ColorStyle]
    public Color GaugeRimColor { get => gaugeRimColor; set => Set(ref gaugeRimColor, value); }
    /// <summary>Цвет засечек</summary>
    [ColorStyle]
    public Color GaugeTickColor { get => gaugeTickColor; set => Set(ref gaugeTickColor, value); }
    /// <summary>Шрифт LCD</summary>
    [Obsolete("Используйте ValueFontName вместо ValueUseLCDFont")]
    [VisualStyle]
    public bool ValueUseLCDFont { get => valueUseLCDFont; set => Set(ref valueUseLCDFont, value); }
    /// <summary>Размер линейной шкалы</summary>
    [VisualStyle]
    public double LinearScaleSize { get => linearScaleSize; set => Set(ref linearScaleSize, value); }
    /// <summary>Стиль индикатора линейной шкалы</summary>
    [VisualStyle]
    public LinearGaugeIndicatorStyle LinearGaugeIndicatorStyle { get => linearGaugeIndicatorStyle; set => Set(ref linearGaugeIndicatorStyle, value); }
    /// <summary>Толщина линии индикатора линейной шкалы</summary>
    [VisualStyle]
    public double LinearLineIndicatorThickness { get => linearLineIndicatorThickness; set => Set(ref linearLineIndicatorThickness, value); }
    /// <summary>Формат числа в значениях</summary>
    [VisualStyle]
    public int ValueFormat { get => valueFormat; set => Set(ref valueFormat, value); }
    /// <summary>Цвет шарика указателя</summary>
    [ColorStyle]
    public Color GaugeKnobColor { get => gaugeKnobColor; set => Set(ref gaugeKnobColor, value); }
    /// <summary>Горизонтальная ориентация линейной шкалы</summary>
    [VisualStyle]
    public bool LinearOrientationHorizontal { get => linearOrientationHorizontal; set => Set(ref linearOrientationHorizontal, value); }
    /// <summary>Количество сегментов линейной шкалы</summary>
    [VisualStyle]
    public int SegmentCount { get => segmentCount; set => Set(ref segmentCount, value); }
    /// <summary>Пользовательский интервал</summary>
    [VisualStyle]
    public double CustomInterval { get => customInterval; set => Set(ref customInterval, value); }
    /// <summary>Употреблять пользовательские интервалы</summary>
    [VisualStyle]
    public bool UseCustomInterval { get => useCustomInterval; set => Set(ref useCustomInterval, value); }
    /// <summary>Закругление рамки</summary>
    [VisualStyle]
    public double CornerRadius { get => cornerRadius; set => Set(ref cornerRadius, value); }
    /// <summary>Размер шрифта минимумов, максимумов, среднего</summary>
    [VisualStyle]
    public double MinMaxAvgFontSize { get => minMaxAvgFontSize; set => Set(ref minMaxAvgFontSize, value); }
    /// <summary>Показывать минимумы/максимумы</summary>
    [VisualStyle]
    public bool ShowMinMax { get => showMinMax; set => Set(ref showMinMax, value); }
    /// <summary>Показывать средние</summary>
    [VisualStyle]
    public bool ShowAvg { get => showAvg; set => Set(ref showAvg, value); }
    /// <summary>Цвет минимумов, максимумов, средних</summary>
    [ColorStyle]
    public Color MinMaxAvgColor { get => minMaxAvgColor; set => Set(ref minMaxAvgColor, value); }
    /// <summary>Расчёт минимумов/максимумов/средних только для области видимости</summary>
    [VisualStyle]
    public bool SetMinMaxAvgOnlyVisibleArea { get => setMinMaxAvgOnlyVisibleArea; set => Set(ref setMinMaxAvgOnlyVisibleArea, value); }
    /// <summary>Цвет заливки градиента 1</summary>
    [ColorStyle]
    public Color GradientColor1 { get => gradientColor1; set => Set(ref gradientColor1, value); }
    /// <summary>Цвет заливки градиента 2</summary>
    [ColorStyle]
    public Color GradientColor2 { get => gradientColor2; set => Set(ref gradientColor2, value); }
    /// <summary>Смещение градиента 1</summary>
    [ColorStyle]
    public double GradientOffsetPoint1 { get => gradientOffsetPoint1; set => Set(ref gradientOffsetPoint1, value); }
    /// <summary>Смещение градиента 2</summary>
    [ColorStyle]
    public double GradientOffsetPoint2 { get => gradientOffsetPoint2; set => Set(ref gradientOffsetPoint2, value); }
    /// <summary>Показывать маркеры минимумов и максимумов</summary>
    [VisualStyle]
    public bool GaugeShowMinMaxMarkers { get => gaugeShowMinMaxMarkers; set => Set(ref gaugeShowMinMaxMarkers, value); }
    /// <summary>Начальная точка градиента</summary>
    [ColorStyle]
    public Point GradientStartPoint { get => gradientStartPoint; set => Set(ref gradientStartPoint, value); }
    /// <summary>Конечная точка градиента</summary>
    [ColorStyle]
    public Point GradientEndPoint { get => gradientEndPoint; set => Set(ref gradientEndPoint, value); }
    /// <summary>Ширина указателя круглой шкалы</summary>
    [VisualStyle]
    public double CiruclarGaugePointerWidth { get => ciruclarGaugePointerWidth; set => Set(ref ciruclarGaugePointerWidth, value); }
    /// <summary>Ширина обода круглой шкалы</summary>
    [VisualStyle]
    public double CiruclarGaugeRimWidth { get => ciruclarGaugeRimWidth; set => Set(ref ciruclarGaugeRimWidth, value); }
    /// <summary>Показывать синий диапазон</summary>
    [VisualStyle]
    public bool GaugeBlueRangeVisible { get => gaugeBlueRangeVisible; set => Set(ref gaugeBlueRangeVisible, value); }
    /// <summary>Цвет синего диапазона</summary>
    [ColorStyle]
    public Color GaugeBlueLineColor { get => gaugeBlueLineColor; set => Set(ref gaugeBlueLineColor, value); }
    /// <summary>Начальное значение синего диапазона</summary>
    [VisualStyle]
    public double GaugeBlueRangeStartValue { get => gaugeBlueRangeStartValue; set => Set(ref gaugeBlueRangeStartValue, value); }
    /// <summary>Конечное значение синего диапазона</summary>
    [VisualStyle]
    public double GaugeBlueRangeEndValue { get => gaugeBlueRangeEndValue; set => Set(ref gaugeBlueRangeEndValue, value); }
    /// <summary>Показывать поинтеры минимумов и максимумов</summary>
    [VisualStyle]
    public bool ShowMinMaxPointers { get => showMinMaxPointers; set => Set(ref showMinMaxPointers, value); }
    /// <summary>Цвет указателей минимумов и максимумов</summary>
    [ColorStyle]
    public Color MinMaxPointersColor { get => minMaxPointersColor; set => Set(ref minMaxPointersColor, value); }
    /// <summary>Тип элемента графика</summary>
    [VisualStyle]
    public ChartItemTypes ChartItemType { get => chartItemType; set => Set(ref chartItemType, value); }
    /// <summary>Время отображения живых данных графика</summary>
    [VisualStyle]
    public int LiveDataShowTime { get => liveDataShowTime; set => Set(ref liveDataShowTime, value); }
    /// <summary>Значение в центре графика</summary>
    [VisualStyle]
    public bool ChartValuePositionCenter { get => chartValuePositionCenter; set => Set(ref chartValuePositionCenter, value); }
    /// <summary>Толщина линии графика</summary>
    [VisualStyle]
    public int ChartLineWidth { get => chartLineWidth; set => Set(ref chartLineWidth, value); }
    /// <summary>Цвет значения- Низкий</summary>
    [ColorStyle]
    public Color LowWarningValueColor { get => lowWarningValueColor; set => Set(ref lowWarningValueColor, value); }
    /// <summary>Цвет значения- Высокий</summary>
    [ColorStyle]
    public Color HighWarningValueColor { get => highWarningValueColor; set => Set(ref highWarningValueColor, value); }
    /// <summary>Изменить цвет значения- Низкий</summary>
    [VisualStyle]
    public bool LowWarningValueChangeColor { get => lowWarningValueChangeColor; set => Set(ref lowWarningValueChangeColor, value); }
    /// <summary>Изменить цвет значения- Высокий</summary>
    [VisualStyle]
    public bool HighWarningValueChangeColor { get => highWarningValueChangeColor; set => Set(ref highWarningValueChangeColor, value); }
    /// <summary>Значение начала- Цвет значения- Низкий</summary>
    [VisualStyle]
    public double LowWarningValueStart { get => lowWarningValueStart; set => Set(ref lowWarningValueStart, value); }
    /// <summary>Значение начала- Цвет значения- Высокий</summary>
    [VisualStyle]
    public double HighWarningValueStart { get => highWarningValueStart; set => Set(ref highWarningValueStart, value); }
    /// <summary>Цвет фона-Низкий</summary>
    [ColorStyle]
    public Color LowWarningBackgroundColor { get => lowWarningBackgroundColor; set => Set(ref lowWarningBackgroundColor, value); }
    /// <summary>Цвет фона-Высокий</summary>
    [ColorStyle]
    public Color HighWarningBackgroundColor { get => highWarningBackgroundColor; set => Set(ref highWarningBackgroundColor, value); }
    /// <summary>Изменить цвет фона- Низкий</summary>
    [VisualStyle]
    public bool LowWarningBackgroundChangeColor { get => lowWarningBackgroundChangeColor; set => Set(ref lowWarningBackgroundChangeColor, value); }
    /// <summary>Изменить цвет фона- Высокий</summary>
    [VisualStyle]
    public bool HighWarningBackgroundChangeColor { get => highWarningBackgroundChangeColor; set => Set(ref highWarningBackgroundChangeColor, value); }
    /// <summary>Значение начала- Цвет фона- Низкий</summary>
    [VisualStyle]
    public double LowWarningBackgroundStart { get => lowWarningBackgroundStart; set => Set(ref lowWarningBackgroundStart, value); }
    /// <summary>Значение начала- Цвет фона- Высокий</summary>
    [VisualStyle]
    public double HighWarningBackgroundStart { get => highWarningBackgroundStart; set => Set(ref highWarningBackgroundStart, value); }
    /// <summary>Цвет линий сетки на графике</summary>
    [ColorStyle]
    public Color ChartGridLinesColor { get => chartGridLinesColor; set => Set(ref chartGridLinesColor, value); }
    /// <summary>Толщина линий сетки на графике</summary>
    [VisualStyle]
    public double ChartGridLinesThickness { get => chartGridLinesThickness; set => Set(ref chartGridLinesThickness, value); }
    /// <summary>Толщина линий осей графика</summary>
    [VisualStyle]
    public double ChartAxisLineThickness { get => chartAxisLineThickness; set => Set(ref chartAxisLineThickness, value); }
    /// <summary>Цвет линий осей на графике</summary>
    [ColorStyle]
    public Color ChartAxisLinesColor { get => chartAxisLinesColor; set => Set(ref chartAxisLinesColor, value); }
    /// <summary>Фигура шкалы</summary>
    [VisualStyle]
    public GaugeShapeType GaugeShapeType { get => gaugeShapeType; set => Set(ref gaugeShapeType, value); }
    /// <summary>Зелёный диапазон</summary>
    [ColorStyle]
    public bool GaugeGreenRangeVisible { get => gaugeGreenRangeVisible; set => Set(ref gaugeGreenRangeVisible, value); }
    /// <summary>Цвет зеленого диапазона</summary>
    [ColorStyle]
    public Color GaugeGreenRangeColor { get => gaugeGreenRangeColor; set => Set(ref gaugeGreenRangeColor, value); }
    /// <summary>Начальное значение зеленого диапазона</summary>
    [VisualStyle]
    public double GaugeGreenRangeStartValue { get => gaugeGreenRangeStartValue; set => Set(ref gaugeGreenRangeStartValue, value); }
    /// <summary>Конечное значение зеленого диапазона</summary>
    [VisualStyle]
    public double GaugeGreenRangeEndValue { get => gaugeGreenRangeEndValue; set => Set(ref gaugeGreenRangeEndValue, value); }
    /// <summary>Красный диапазон</summary>
    [VisualStyle]
    public bool GaugeRedRangeVisible { get => gaugeRedRangeVisible; set => Set(ref gaugeRedRangeVisible, value); }
    /// <summary>Цвет красного диапазона</summary>
    [ColorStyle]
    public Color GaugeRedRangeColor { get => gaugeRedRangeColor; set => Set(ref gaugeRedRangeColor, value); }
    /// <summary>Начальное значение красного диапазона</summary>
    [VisualStyle]
    public double GaugeRedRangeStartValue { get => gaugeRedRangeStartValue; set => Set(ref gaugeRedRangeStartValue, value); }
    /// <summary>Конечное значение красного диапазона</summary>
    [VisualStyle]
    public double GaugeRedRangeEndValue { get => gaugeRedRangeEndValue; set => Set(ref gaugeRedRangeEndValue, value); }
    /// <summary>Стиль стрелки</summary>
    [VisualStyle]
    public GaugeNeedleStyle GaugeNeedleStyle { get => gaugeNeedleStyle; set => Set(ref gaugeNeedleStyle, value); }
    /// <summary>Коэффициент ширины колпачка стрелки</summary>
    [VisualStyle]
    public double GaugeNeedleKnobWidthRatio { get => gaugeNeedleKnobWidthRatio; set => Set(ref gaugeNeedleKnobWidthRatio, value); }
    /// <summary>Анимировать стрелку</summary>
    [VisualStyle]
    public bool AnimateNeedle { get => animateNeedle; set => Set(ref animateNeedle, value); }
    /// <summary>Скорость анимации стрелки</summary>
    [VisualStyle]
    public double AnimationSpeedMs { get => animationSpeedMs; set => Set(ref animationSpeedMs, value); }
    /// <summary>Цвет кривой графика общий</summary>
    [ColorStyle]
    public Color MultichartSharedColor { get => multichartSharedColor; set => Set(ref multichartSharedColor, value); }
    /// <summary>Использовать для кривых графика один и тот же цвет</summary>
    [ColorStyle]
    public bool MultichartUseSharedColor { get => multichartUseSharedColor; set => Set(ref multichartUseSharedColor, value); }
    /// <summary>Градиент- Радиальный</summary>
    [ColorStyle]
    public bool GradientRadial { get => gradientRadial; set => Set(ref gradientRadial, value); }
    /// <summary>Радиальный градиент- Радиус</summary>
    [ColorStyle]
    public double GradientRadialRadius { get => gradientRadialRadius; set => Set(ref gradientRadialRadius, value); }
    /// <summary>Шейдер обода</summary>
    [ColorStyle]
    public ShadersCollection GaugeRimShader { get => gaugeRimShader; set => Set(ref gaugeRimShader, value); }
    /// <summary>Шейдер стрелки</summary>
    [ColorStyle]
    public ShadersCollection GaugeNeedleShader { get => gaugeNeedleShader; set => Set(ref gaugeNeedleShader, value); }
    /// <summary>Цвет внутреннего фона шкалы</summary>
    [ColorStyle]
    public Color GaugeInnerBackgroundColor { get => gaugeInnerBackgroundColor; set => Set(ref gaugeInnerBackgroundColor, value); }
    /// <summary>Шейдер внутреннего фона шкалы</summary>
    [ColorStyle]
    public ShadersCollection GaugeInnerBackgroundShader { get => gaugeInnerBackgroundShader; set => Set(ref gaugeInnerBackgroundShader, value); }
    /// <summary>Шейдер шарика указателя</summary>
    [ColorStyle]
    public ShadersCollection GaugeKnobShader { get => gaugeKnobShader; set => Set(ref gaugeKnobShader, value); }
    /// <summary>Позиция заголовка</summary>
    public DashboardItemTitlePositions DashboardItemTitlePosition { get => dashboardItemTitlePosition; set => Set(ref dashboardItemTitlePosition, value); }
    /// <summary>Длина заполнения стрелки</summary>
    public double ProgressFillWithPointerLength { get => progressFillWithPointerLength; set => Set(ref progressFillWithPointerLength, value); }
    /// <summary>Значение- Стили шрифта</summary>
    [VisualStyle]
    public FontAttributes ValueFontAttributes { get => valueFontAttributes; set => Set(ref valueFontAttributes, value); }
    /// <summary>Заголовок- Стили шрифта</summary>
    [VisualStyle]
    public FontAttributes TitleFontAttributes { get => titleFontAttributes; set => Set(ref titleFontAttributes, value); }
    /// <summary>Единицы- Стили шрифта</summary>
    [VisualStyle]
    public FontAttributes UnitsFontAttributes { get => unitsFontAttributes; set => Set(ref unitsFontAttributes, value); }
    /// <summary>Смещение текста по X</summary>
    [VisualStyle]
    public double GaugeTextXOffset { get => gaugeTextXOffset; set => Set(ref gaugeTextXOffset, value); }
    /// <summary>Смещение текста по Y</summary>
    [VisualStyle]
    public double GaugeTextYOffset { get => gaugeTextYOffset; set => Set(ref gaugeTextYOffset, value); }
    /// <summary>Длина отметки относительно радиуса</summary>
    [VisualStyle]
    public double GaugeTickLength { get => gaugeTickLength; set => Set(ref gaugeTickLength, value); }
    /// <summary>Толщина отметки относительно радиуса</summary>
    [VisualStyle]
    public double GaugeTickThickness { get => gaugeTickThickness; set => Set(ref gaugeTickThickness, value); }
    /// <summary>Толщина дуги диапазонов</summary>
    [VisualStyle]
    public double GaugeRangesThickness { get => gaugeRangesThickness; set => Set(ref gaugeRangesThickness, value); }
    /// <summary>Расстояние между дугой и подписями</summary>
    [VisualStyle]
    public double GaugeLabelGapFactor { get => gaugeLabelGapFactor; set => Set(ref gaugeLabelGapFactor, value); }
    /// <summary>Шрифт значения</summary>
    [VisualStyle]
    public FontNames ValueFontName { get => valueFontName; set => Set(ref valueFontName, value); }
    /// <summary>Шрифт заголовка</summary>
    [VisualStyle]
    public FontNames TitleFontName { get => titleFontName; set => Set(ref titleFontName, value); }
    /// <summary>Шрифт единиц</summary>
    [VisualStyle]
    public FontNames UnitsFontName { get => unitsFontName; set => Set(ref unitsFontName, value); }
    /// <summary>Количество делений между отметками</summary>
    [VisualStyle]
    public int GaugeMinorTicksCount { get => gaugeMinorTicksCount; set => Set(ref gaugeMinorTicksCount, value); }
    /// <summary>Отображать разделители пунктов</summary>
    [VisualStyle]
    public bool ListDisplaySeparators { get => listDisplaySeparators; set => Set(ref listDisplaySeparators, value); }
    /// <summary>Цвет разделителей пунктов</summary>
    [VisualStyle]
    public Color ListSeparatorColor { get => listSeparatorColor; set => Set(ref listSeparatorColor, value); }
    /// <summary>Размер шрифта пунктов</summary>
    [VisualStyle]
    public double ListItemFontSize { get => listItemFontSize; set => Set(ref listItemFontSize, value); }
    /// <summary>Отображать заголовок списка</summary>
    [VisualStyle]
    public bool ListDisplayTitle { get => listDisplayTitle; set => Set(ref listDisplayTitle, value); }
    /// <summary>Стили шрифта пунктов</summary>
    [VisualStyle]
    public FontAttributes ListItemFontAttributes { get => listItemFontAttributes; set => Set(ref listItemFontAttributes, value); }
    /// <summary>Шрифт пунктов списка</summary>
    [VisualStyle]
    public FontNames ListItemFontName { get => listItemFontName; set => Set(ref listItemFontName, value); }
    /// <summary>Отступы содержимого</summary>
    [VisualStyle]
    public int ContentPadding { get => contentPadding; set => Set(ref contentPadding, value); }
    /// <summary>Максимальное количество строк заголовка</summary>
    [VisualStyle]
    public int TitleMaxLines { get => titleMaxLines; set => Set(ref titleMaxLines, value); }
}
