using CarScannerMaui.Controls;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;

namespace CarScannerMaui.Dashboard.Models;

/// <summary>
/// Holds every setting for one dashboard tile. All defaults live in field initializers, which run
/// before any constructor body, so every new instance starts from the same values. Colour, text and
/// shader fields are never null at construction.
/// </summary>
public class DashboardItem
{
    /// <summary>
    /// The type starts as Undefined and must be set before the item means a particular kind of
    /// tile.
    /// </summary>
    DashboardItemTypes itemType = DashboardItemTypes.Undefined;
    /// <summary>
    /// The collection expression gives every instance its own empty list, so DataSources starts
    /// empty and never null. An item with no sources is a valid starting state.
    /// </summary>
    List<DashboardItemDataSource> dataSources = [];
    string customName = string.Empty;
    bool overrideName = false;
    /// <summary>
    /// Position and desired size all start at 0, so a new item has no placement or size of its own
    /// until these are set.
    /// </summary>
    double positionX = 0.0d, positionY = 0.0d;
    double desiredWidth = 0.0d, desiredHeight = 0.0d;
    /// <summary>
    /// Both limits start at 0, so a custom scale has zero width until both are set. useCustomMinMax
    /// stays false by default, so this range is off at first.
    /// </summary>
    double maximum = 0.0d, minimum = 0.0d;
    bool useCustomMinMax = false;
    bool showValue = false;
    bool playSoundHigh = false;
    string soundNameHigh = string.Empty;
    /// <summary>
    /// This is the start value for the high sound. It has no High suffix but pairs with
    /// soundNameHigh and playSoundHigh.
    /// </summary>
    double soundStart = 0.0d;
    bool playSoundLow = false;
    string soundNameLow = string.Empty;
    /// <summary>
    /// This is the start value for the low sound, paired with soundNameLow and playSoundLow. It is
    /// kept apart from soundStart, so high and low can have different start values.
    /// </summary>
    double soundStartLow = 0.0d;
    bool showGradientBackground = false;
    double frameSize = 0.0d;
    /// <summary>
    /// Six-digit hex strings carry no alpha part, so every default colour in this class is fully
    /// opaque.
    /// </summary>
    Color backgroundColor = Color.FromArgb("#222222");
    Color frameColor = Color.FromArgb("#BBBBBB");
    Color titleTextColor = Color.FromArgb("#FFFFFF");
    double titleFontSize = 0.0d;
    Color valueNormalTextColor = Color.FromArgb("#FFFF00");
    double valueFontSize = 0.0d;
    Color unitsTextColor = Color.FromArgb("#FFFFFF");
    double unitsFontSize = 0.0d;
    Color gaugeLabelColor = Color.FromArgb("#FFFFFF");
    double gaugeLabelFontSize = 0.0d;
    Color gaugeRimColor = Color.FromArgb("#555555");
    Color gaugeTickColor = Color.FromArgb("#FFFFFF");
    /// <summary>
    /// The public setter is marked Obsolete in favour of ValueFontName, but this field still has
    /// its own default of false. Prefer valueFontName when choosing the value font.
    /// </summary>
    bool valueUseLCDFont = false;
    double linearScaleSize = 0.0d;
    LinearGaugeIndicatorStyle linearGaugeIndicatorStyle = LinearGaugeIndicatorStyle.Knob;
    double linearLineIndicatorThickness = 0.0d;
    int valueFormat = 0;
    Color gaugeKnobColor = Color.FromArgb("#444444");
    bool linearOrientationHorizontal = false;
    int segmentCount = 0;
    double customInterval = 0.0d;
    bool useCustomInterval = false;
    double cornerRadius = 0.0d;
    double minMaxAvgFontSize = 0.0d;
    bool showMinMax = false;
    bool showAvg = false;
    Color minMaxAvgColor = Color.FromArgb("#FFFFFF");
    bool setMinMaxAvgOnlyVisibleArea = false;
    Color gradientColor1 = Color.FromArgb("#FF0000");
    Color gradientColor2 = Color.FromArgb("#0000FF");
    /// <summary>
    /// Both offsets start at 0, so both gradient stops sit at the same place until one is changed.
    /// </summary>
    double gradientOffsetPoint1 = 0.0d;
    double gradientOffsetPoint2 = 0.0d;
    bool gaugeShowMinMaxMarkers = false;
    /// <summary>
    /// Both default points share Y = 1.0, so the gradient runs straight along X from 0.2 to 0.8
    /// with no vertical component. Point is a struct, so each item holds its own copy of these
    /// values.
    /// </summary>
    Point gradientStartPoint = new(0.2d, 1.0d);
    Point gradientEndPoint = new(0.8d, 1.0d);
    /// <summary>
    /// The pointer width defaults to 0.09, just under the 0.1 rim width.
    /// </summary>
    double ciruclarGaugePointerWidth = 0.09d;
    double ciruclarGaugeRimWidth = 0.1d;
    bool gaugeBlueRangeVisible = false;
    Color gaugeBlueLineColor = Color.FromArgb("#0000FF");
    /// <summary>
    /// The start and end both default to 0, so the blue range has zero length until set. It is also
    /// hidden by default.
    /// </summary>
    double gaugeBlueRangeStartValue = 0.0d;
    double gaugeBlueRangeEndValue = 0.0d;
    bool showMinMaxPointers = false;
    Color minMaxPointersColor = Color.FromArgb("#FF0000");
    ChartItemTypes chartItemType = ChartItemTypes.Default;
    int liveDataShowTime = 10;
    bool chartValuePositionCenter = false;
    /// <summary>
    /// This is an int, while chartGridLinesThickness and chartAxisLineThickness are doubles. A
    /// fractional line width cannot be stored here.
    /// </summary>
    int chartLineWidth = 10;
    Color lowWarningValueColor = Color.FromArgb("#0000FF");
    Color highWarningValueColor = Color.FromArgb("#FF0000");
    bool lowWarningValueChangeColor = false;
    bool highWarningValueChangeColor = false;
    /// <summary>
    /// The low and high warning starts for the value colour both default to 0. Both colour changes
    /// are off, so these values have no role until a flag is set.
    /// </summary>
    double lowWarningValueStart = 0.0d;
    double highWarningValueStart = 0.0d;
    Color lowWarningBackgroundColor = Color.FromArgb("#0000FF");
    Color highWarningBackgroundColor = Color.FromArgb("#FF0000");
    bool lowWarningBackgroundChangeColor = false;
    bool highWarningBackgroundChangeColor = false;
    /// <summary>
    /// The background warning starts are kept apart from the value-colour starts, so the text and
    /// background can switch at different values.
    /// </summary>
    double lowWarningBackgroundStart = 0.0d;
    double highWarningBackgroundStart = 0.0d;
    Color chartGridLinesColor = Color.FromArgb("#444444");
    double chartGridLinesThickness = 1.0d;
    double chartAxisLineThickness = 0.0d;
    GaugeShapeType gaugeShapeType = GaugeShapeType.Arc;
    bool gaugeGreenRangeVisible = false;
    Color gaugeGreenRangeColor = Color.FromArgb("#00FF00");
    /// <summary>
    /// The green range also starts at zero length, from 0 to 0, and is hidden.
    /// </summary>
    double gaugeGreenRangeStartValue = 0.0d;
    double gaugeGreenRangeEndValue = 0.0d;
    bool gaugeRedRangeVisible = false;
    Color gaugeRedRangeColor = Color.FromArgb("#FF0000");
    /// <summary>
    /// The red range starts at zero length and hidden, the same as the blue and green ranges.
    /// </summary>
    double gaugeRedRangeStartValue = 0.0d;
    double gaugeRedRangeEndValue = 0.0d;
    GaugeNeedleStyle gaugeNeedleStyle = GaugeNeedleStyle.Default;
    /// <summary>
    /// Both literals carry the d suffix, so this is double division and gives about 0.0909. Written
    /// as 2 / 22 without suffixes it would be integer division and store 0.
    /// </summary>
    double gaugeNeedleKnobWidthRatio = 2.0d / 22.0d;
    bool animateNeedle = false;
    /// <summary>
    /// The default is 400 ms.
    /// </summary>
    double animationSpeedMs = 400.0d;
    Color multichartSharedColor = Color.FromArgb("#FFFF00");
    /// <summary>
    /// This is off by default, so multichartSharedColor has no role until it is turned on.
    /// </summary>
    bool multichartUseSharedColor = false;
    bool gradientRadial = false;
    /// <summary>
    /// The radius default of 0.8 applies only when gradientRadial is true. The linear start and end
    /// points are used otherwise.
    /// </summary>
    double gradientRadialRadius = 0.8d;
    ShadersCollection gaugeRimShader = ShadersCollection.Default;
    ShadersCollection gaugeNeedleShader = ShadersCollection.Default;
    Color gaugeInnerBackgroundColor = Color.FromArgb("#000000");
    ShadersCollection gaugeInnerBackgroundShader = ShadersCollection.Default;
    ShadersCollection gaugeKnobShader = ShadersCollection.Default;
    DashboardItemTitlePositions dashboardItemTitlePosition = DashboardItemTitlePositions.Inside;
    /// <summary>
    /// The default is 0.10, the same value as ciruclarGaugeRimWidth and gaugeRangesThickness.
    /// </summary>
    double progressFillWithPointerLength = 0.10d;
    FontAttributes valueFontAttributes = FontAttributes.None;
    FontAttributes titleFontAttributes = FontAttributes.None;
    FontAttributes unitsFontAttributes = FontAttributes.None;
    double gaugeTextXOffset = 0.0d, gaugeTextYOffset = 0.0d;
    /// <summary>
    /// The default is 0.03. If this is read as a share of the radius, as the property summary says,
    /// a 100-unit radius gives a tick 3 units long.
    /// </summary>
    double gaugeTickLength = 0.03d;
    /// <summary>
    /// The default is the same 0.03 as the tick length, so a fresh gauge draws ticks whose length
    /// equals their thickness.
    /// </summary>
    double gaugeTickThickness = 0.03d;
    double gaugeRangesThickness = 0.1d;
    /// <summary>
    /// The default gap is 0.05, larger than the 0.03 tick length.
    /// </summary>
    double gaugeLabelGapFactor = 0.05d;
    FontNames valueFontName = FontNames.DejaVu;
    FontNames titleFontName = FontNames.DejaVu;
    FontNames unitsFontName = FontNames.DejaVu;
    /// <summary>
    /// Four minor ticks between two neighbouring major marks split that gap into five steps. At 0
    /// the gap between major marks has no subdivisions.
    /// </summary>
    int gaugeMinorTicksCount = 4;
    bool listDisplaySeparators = false;
    Color listSeparatorColor = Color.FromArgb("#666666");
    /// <summary>
    /// List text starts at 24, while the title, value and units font sizes start at 0.
    /// </summary>
    double listItemFontSize = 24.0d;
    bool listDisplayTitle = false;
    FontAttributes listItemFontAttributes = FontAttributes.None;
    /// <summary>
    /// List items default to Roboto, unlike the value, title and units text, which default to
    /// DejaVu.
    /// </summary>
    FontNames listItemFontName = FontNames.Roboto;
    int contentPadding = 0;
    /// <summary>
    /// Up to ten title lines are allowed by default.
    /// </summary>
    int titleMaxLines = 10;

    /// <summary>Тип элемента</summary>
    [VisualStyle]
    public DashboardItemTypes ItemType { set { } }
    /// <summary>Источники данных</summary>
    public List<DashboardItemDataSource> DataSources { set { } }
    /// <summary>Название</summary>
    public string CustomName { set { } }
    /// <summary>Переопределить имя</summary>
    public bool OverrideName { set { } }
    /// <summary>Позиция X</summary>
    public double PositionX { set { } }
    /// <summary>Позиция Y</summary>
    public double PositionY { set { } }
    /// <summary>Желаемая ширина</summary>
    [VisualStyle]
    public double DesiredWidth { set { } }
    /// <summary>Желаемая высота</summary>
    [VisualStyle]
    public double DesiredHeight { set { } }
    /// <summary>Максимум</summary>
    [VisualStyle]
    public double Maximum { set { } }
    /// <summary>Минимум</summary>
    [VisualStyle]
    public double Minimum { set { } }
    /// <summary>Употреблять пользовательские граничные значения</summary>
    [VisualStyle]
    public bool UseCustomMinMax { set { } }
    /// <summary>Показать значение</summary>
    [VisualStyle]
    public bool ShowValue { set { } }
    /// <summary>Звук шкалы</summary>
    [VisualStyle]
    public bool PlaySoundHigh { set { } }
    /// <summary>Имя файла звуковой шкалы</summary>
    [VisualStyle]
    public string SoundNameHigh { set { } }
    /// <summary>Начало звуковой шкалы</summary>
    [VisualStyle]
    public double SoundStart { set { } }
    /// <summary>Звук шкалы</summary>
    [VisualStyle]
    public bool PlaySoundLow { set { } }
    /// <summary>Имя файла звуковой шкалы</summary>
    [VisualStyle]
    public string SoundNameLow { set { } }
    /// <summary>Начало звуковой шкалы</summary>
    [VisualStyle]
    public double SoundStartLow { set { } }
    /// <summary>Показать градиентный фон</summary>
    [VisualStyle]
    public bool ShowGradientBackground { set { } }
    /// <summary>Размер рамки</summary>
    [VisualStyle]
    public double FrameSize { set { } }
    /// <summary>Цвет фона</summary>
    [ColorStyle]
    public Color BackgroundColor { set { } }
    /// <summary>Цвет рамки</summary>
    [ColorStyle]
    public Color FrameColor { set { } }
    /// <summary>Цвет текста заголовка</summary>
    [ColorStyle]
    public Color TitleTextColor { set { } }
    /// <summary>Размер шрифта заголовка</summary>
    [VisualStyle]
    public double TitleFontSize { set { } }
    /// <summary>Цвет текста значения</summary>
    [ColorStyle]
    public Color ValueNormalTextColor { set { } }
    /// <summary>Размер шрифта значения</summary>
    [VisualStyle]
    public double ValueFontSize { set { } }
    /// <summary>Цвет текста единиц</summary>
    [VisualStyle]
    [ColorStyle]
    public Color UnitsTextColor { set { } }
    /// <summary>Размер шрифта единиц</summary>
    [VisualStyle]
    public double UnitsFontSize { set { } }
    /// <summary>Цвет подписей шкалы</summary>
    [ColorStyle]
    [VisualStyle]
    public Color GaugeLabelColor { set { } }
    /// <summary>Размер шрифта подписей</summary>
    [VisualStyle]
    public double GaugeLabelFontSize { set { } }
    /// <summary>Цвет обода</summary>
    [ColorStyle]
    public Color GaugeRimColor { set { } }
    /// <summary>Цвет засечек</summary>
    [ColorStyle]
    public Color GaugeTickColor { set { } }
    /// <summary>Шрифт LCD</summary>
    [Obsolete("Используйте ValueFontName вместо ValueUseLCDFont")]
    [VisualStyle]
    public bool ValueUseLCDFont { set { } }
    /// <summary>Размер линейной шкалы</summary>
    [VisualStyle]
    public double LinearScaleSize { set { } }
    /// <summary>Стиль индикатора линейной шкалы</summary>
    [VisualStyle]
    public LinearGaugeIndicatorStyle LinearGaugeIndicatorStyle { set { } }
    /// <summary>Толщина линии индикатора линейной шкалы</summary>
    [VisualStyle]
    public double LinearLineIndicatorThickness { set { } }
    /// <summary>Формат числа в значениях</summary>
    [VisualStyle]
    public int ValueFormat { set { } }
    /// <summary>Цвет шарика указателя</summary>
    [ColorStyle]
    public Color GaugeKnobColor { set { } }
    /// <summary>Горизонтальная ориентация линейной шкалы</summary>
    [VisualStyle]
    public bool LinearOrientationHorizontal { set { } }
    /// <summary>Количество сегментов линейной шкалы</summary>
    [VisualStyle]
    public int SegmentCount { set { } }
    /// <summary>Пользовательский интервал</summary>
    [VisualStyle]
    public double CustomInterval { set { } }
    /// <summary>Употреблять пользовательские интервалы</summary>
    [VisualStyle]
    public bool UseCustomInterval { set { } }
    /// <summary>Закругление рамки</summary>
    [VisualStyle]
    public double CornerRadius { set { } }
    /// <summary>Размер шрифта минимумов, максимумов, среднего</summary>
    [VisualStyle]
    public double MinMaxAvgFontSize { set { } }
    /// <summary>Показывать минимумы/максимумы</summary>
    [VisualStyle]
    public bool ShowMinMax { set { } }
    /// <summary>Показывать средние</summary>
    [VisualStyle]
    public bool ShowAvg { set { } }
    /// <summary>Цвет минимумов, максимумов, средних</summary>
    [ColorStyle]
    public Color MinMaxAvgColor { set { } }
    /// <summary>Расчёт минимумов/максимумов/средних только для области видимости</summary>
    [VisualStyle]
    public bool SetMinMaxAvgOnlyVisibleArea { set { } }
    /// <summary>Цвет заливки градиента 1</summary>
    [ColorStyle]
    public Color GradientColor1 { set { } }
    /// <summary>Цвет заливки градиента 2</summary>
    [ColorStyle]
    public Color GradientColor2 { set { } }
    /// <summary>Смещение градиента 1</summary>
    [ColorStyle]
    public double GradientOffsetPoint1 { set { } }
    /// <summary>Смещение градиента 2</summary>
    [ColorStyle]
    public double GradientOffsetPoint2 { set { } }
    /// <summary>Показывать маркеры минимумов и максимумов</summary>
    [VisualStyle]
    public bool GaugeShowMinMaxMarkers { set { } }
    /// <summary>Начальная точка градиента</summary>
    [ColorStyle]
    public Point GradientStartPoint { set { } }
    /// <summary>Конечная точка градиента</summary>
    [ColorStyle]
    public Point GradientEndPoint { set { } }
    /// <summary>Ширина указателя круглой шкалы</summary>
    [VisualStyle]
    public double CiruclarGaugePointerWidth { set { } }
    /// <summary>Ширина обода круглой шкалы</summary>
    [VisualStyle]
    public double CiruclarGaugeRimWidth { set { } }
    /// <summary>Показывать синий диапазон</summary>
    [VisualStyle]
    public bool GaugeBlueRangeVisible { set { } }
    /// <summary>Цвет синего диапазона</summary>
    [ColorStyle]
    public Color GaugeBlueLineColor { set { } }
    /// <summary>Начальное значение синего диапазона</summary>
    [VisualStyle]
    public double GaugeBlueRangeStartValue { set { } }
    /// <summary>Конечное значение синего диапазона</summary>
    [VisualStyle]
    public double GaugeBlueRangeEndValue { set { } }
    /// <summary>Показывать поинтеры минимумов и максимумов</summary>
    [VisualStyle]
    public bool ShowMinMaxPointers { set { } }
    /// <summary>Цвет указателей минимумов и максимумов</summary>
    [ColorStyle]
    public Color MinMaxPointersColor { set { } }
    /// <summary>Тип элемента графика</summary>
    [VisualStyle]
    public ChartItemTypes ChartItemType { set { } }
    /// <summary>Время отображения живых данных графика</summary>
    [VisualStyle]
    public int LiveDataShowTime { set { } }
    /// <summary>Значение в центре графика</summary>
    [VisualStyle]
    public bool ChartValuePositionCenter { set { } }
    /// <summary>Толщина линии графика</summary>
    [VisualStyle]
    public int ChartLineWidth { set { } }
    /// <summary>Цвет значения- Низкий</summary>
    [ColorStyle]
    public Color LowWarningValueColor { set { } }
    /// <summary>Цвет значения- Высокий</summary>
    [ColorStyle]
    public Color HighWarningValueColor { set { } }
    /// <summary>Изменить цвет значения- Низкий</summary>
    [VisualStyle]
    public bool LowWarningValueChangeColor { set { } }
    /// <summary>Изменить цвет значения- Высокий</summary>
    [VisualStyle]
    public bool HighWarningValueChangeColor { set { } }
    /// <summary>Значение начала- Цвет значения- Низкий</summary>
    [VisualStyle]
    public double LowWarningValueStart { set { } }
    /// <summary>Значение начала- Цвет значения- Высокий</summary>
    [VisualStyle]
    public double HighWarningValueStart { set { } }
    /// <summary>Цвет фона-Низкий</summary>
    [ColorStyle]
    public Color LowWarningBackgroundColor { set { } }
    /// <summary>Цвет фона-Высокий</summary>
    [ColorStyle]
    public Color HighWarningBackgroundColor { set { } }
    /// <summary>Изменить цвет фона- Низкий</summary>
    [VisualStyle]
    public bool LowWarningBackgroundChangeColor { set { } }
    /// <summary>Изменить цвет фона- Высокий</summary>
    [VisualStyle]
    public bool HighWarningBackgroundChangeColor { set { } }
    /// <summary>Значение начала- Цвет фона- Низкий</summary>
    [VisualStyle]
    public double LowWarningBackgroundStart { set { } }
    /// <summary>Значение начала- Цвет фона- Высокий</summary>
    [VisualStyle]
    public double HighWarningBackgroundStart { set { } }
    /// <summary>Цвет линий сетки на графике</summary>
    [ColorStyle]
    public Color ChartGridLinesColor { set { } }
    /// <summary>Толщина линий сетки на графике</summary>
    [VisualStyle]
    public double ChartGridLinesThickness { set { } }
    /// <summary>Толщина линий осей графика</summary>
    [VisualStyle]
    public double ChartAxisLineThickness { set { } }
    /// <summary>Цвет линий осей на графике</summary>
    [ColorStyle]
    public Color ChartAxisLinesColor { set { } }
    /// <summary>Фигура шкалы</summary>
    [VisualStyle]
    public GaugeShapeType GaugeShapeType { set { } }
    /// <summary>Зелёный диапазон</summary>
    [ColorStyle]
    public bool GaugeGreenRangeVisible { set { } }
    /// <summary>Цвет зеленого диапазона</summary>
    [ColorStyle]
    public Color GaugeGreenRangeColor { set { } }
    /// <summary>Начальное значение зеленого диапазона</summary>
    [VisualStyle]
    public double GaugeGreenRangeStartValue { set { } }
    /// <summary>Конечное значение зеленого диапазона</summary>
    [VisualStyle]
    public double GaugeGreenRangeEndValue { set { } }
    /// <summary>Красный диапазон</summary>
    [VisualStyle]
    public bool GaugeRedRangeVisible { set { } }
    /// <summary>Цвет красного диапазона</summary>
    [ColorStyle]
    public Color GaugeRedRangeColor { set { } }
    /// <summary>Начальное значение красного диапазона</summary>
    [VisualStyle]
    public double GaugeRedRangeStartValue { set { } }
    /// <summary>Конечное значение красного диапазона</summary>
    [VisualStyle]
    public double GaugeRedRangeEndValue { set { } }
    /// <summary>Стиль стрелки</summary>
    [VisualStyle]
    public GaugeNeedleStyle GaugeNeedleStyle { set { } }
    /// <summary>Коэффициент ширины колпачка стрелки</summary>
    [VisualStyle]
    public double GaugeNeedleKnobWidthRatio { set { } }
    /// <summary>Анимировать стрелку</summary>
    [VisualStyle]
    public bool AnimateNeedle { set { } }
    /// <summary>Скорость анимации стрелки</summary>
    [VisualStyle]
    public double AnimationSpeedMs { set { } }
    /// <summary>Цвет кривой графика общий</summary>
    [ColorStyle]
    public Color MultichartSharedColor { set { } }
    /// <summary>Использовать для кривых графика один и тот же цвет</summary>
    [ColorStyle]
    public bool MultichartUseSharedColor { set { } }
    /// <summary>Градиент- Радиальный</summary>
    [ColorStyle]
    public bool GradientRadial { set { } }
    /// <summary>Радиальный градиент- Радиус</summary>
    [ColorStyle]
    public double GradientRadialRadius { set { } }
    /// <summary>Шейдер обода</summary>
    [ColorStyle]
    public ShadersCollection GaugeRimShader { set { } }
    /// <summary>Шейдер стрелки</summary>
    [ColorStyle]
    public ShadersCollection GaugeNeedleShader { set { } }
    /// <summary>Цвет внутреннего фона шкалы</summary>
    [ColorStyle]
    public Color GaugeInnerBackgroundColor { set { } }
    /// <summary>Шейдер внутреннего фона шкалы</summary>
    [ColorStyle]
    public ShadersCollection GaugeInnerBackgroundShader { set { } }
    /// <summary>Шейдер шарика указателя</summary>
    [ColorStyle]
    public ShadersCollection GaugeKnobShader { set { } }
    /// <summary>Позиция заголовка</summary>
    public DashboardItemTitlePositions DashboardItemTitlePosition { set { } }
    /// <summary>Длина заполнения стрелки</summary>
    public double ProgressFillWithPointerLength { set { } }
    /// <summary>Значение- Стили шрифта</summary>
    [VisualStyle]
    public FontAttributes ValueFontAttributes { set { } }
    /// <summary>Заголовок- Стили шрифта</summary>
    [VisualStyle]
    public FontAttributes TitleFontAttributes { set { } }
    /// <summary>Единицы- Стили шрифта</summary>
    [VisualStyle]
    public FontAttributes UnitsFontAttributes { set { } }
    /// <summary>Смещение текста по X</summary>
    [VisualStyle]
    public double GaugeTextXOffset { set { } }
    /// <summary>Смещение текста по Y</summary>
    [VisualStyle]
    public double GaugeTextYOffset { set { } }
    /// <summary>Длина отметки относительно радиуса</summary>
    [VisualStyle]
    public double GaugeTickLength { set { } }
    /// <summary>Толщина отметки относительно радиуса</summary>
    [VisualStyle]
    public double GaugeTickThickness { set { } }
    /// <summary>Толщина дуги диапазонов</summary>
    [VisualStyle]
    public double GaugeRangesThickness { set { } }
    /// <summary>Расстояние между дугой и подписями</summary>
    [VisualStyle]
    public double GaugeLabelGapFactor { set { } }
    /// <summary>Шрифт значения</summary>
    [VisualStyle]
    public FontNames ValueFontName { set { } }
    /// <summary>Шрифт заголовка</summary>
    [VisualStyle]
    public FontNames TitleFontName { set { } }
    /// <summary>Шрифт единиц</summary>
    [VisualStyle]
    public FontNames UnitsFontName { set { } }
    /// <summary>Количество делений между отметками</summary>
    [VisualStyle]
    public int GaugeMinorTicksCount { set { } }
    /// <summary>Отображать разделители пунктов</summary>
    [VisualStyle]
    public bool ListDisplaySeparators { set { } }
    /// <summary>Цвет разделителей пунктов</summary>
    [VisualStyle]
    public Color ListSeparatorColor { set { } }
    /// <summary>Размер шрифта пунктов</summary>
    [VisualStyle]
    public double ListItemFontSize { set { } }
    /// <summary>Отображать заголовок списка</summary>
    [VisualStyle]
    public bool ListDisplayTitle { set { } }
    /// <summary>Стили шрифта пунктов</summary>
    [VisualStyle]
    public FontAttributes ListItemFontAttributes { set { } }
    /// <summary>Шрифт пунктов списка</summary>
    [VisualStyle]
    public FontNames ListItemFontName { set { } }
    /// <summary>Отступы содержимого</summary>
    [VisualStyle]
    public int ContentPadding { set { } }
    /// <summary>Максимальное количество строк заголовка</summary>
    [VisualStyle]
    public int TitleMaxLines { set { } }
}
