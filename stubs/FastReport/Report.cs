/*
 * Stand-in for FastReport.OpenSource (the FastReport .NET report engine), which is not served here.
 * It offers only what PmRemote's FastReportFacade and FastReportService call. Load reads a template
 * (.frx XML): the title (Report ReportInfo.Name), the page size (ReportPage PaperWidth/PaperHeight in
 * mm, A4 by default) and the data sources its Dictionary names (enabled unless Enabled="false").
 * RegisterData fills the source of that name, or adds a disabled one when the template does not name
 * it. Save writes the loaded template back with each source in its Dictionary. Prepare lays every
 * enabled source out on pages: the title, then one "Name: value" text row per
 * public property of each registered object, nested objects and collections indented under their
 * name down to the nesting level given, and byte arrays that hold a picture drawn as that picture.
 * The exports (Export folder) draw the pages through SkiaSharp.
 */
using System.Collections;
using System.Reflection;
using System.Xml.Linq;
using FastReport.Data;
using FastReport.Export;
using SkiaSharp;

namespace FastReport;

public class Report : IDisposable
{
    private const float MARGIN = 36f, TEXT_SIZE = 9f, TITLE_SIZE = 16f, INDENT = 14f;

    private readonly List<DataSourceBase> dataSources = new();

    private readonly List<SKBitmap> pictures = new();

    private string title = "";

    private XDocument template;

    private float y;

    /// <summary>Page size in points (1/72 in).</summary>
    internal SKSize PageSize { get; private set; } = new(595.28f, 841.89f);

    /// <summary>Each page is a list of drawing steps; null until Prepare runs.</summary>
    internal List<List<Action<SKCanvas>>> PreparedPages { get; private set; }

    public void Load(string fileName)
    {
        template = XDocument.Load(fileName);
        var root = template.Root;
        title = (string)root.Attribute("ReportInfo.Name") ?? Path.GetFileNameWithoutExtension(fileName);
        var page = root.Element("ReportPage");
        if (page != null)
            PageSize = new SKSize(ToPoints(page, "PaperWidth", PageSize.Width), ToPoints(page, "PaperHeight", PageSize.Height));

        dataSources.Clear();
        foreach (var source in root.Element("Dictionary")?.Elements() ?? Enumerable.Empty<XElement>())
        {
            dataSources.Add(new DataSourceBase
            {
                Name = (string)source.Attribute("ReferenceName") ?? (string)source.Attribute("Name"),
                Enabled = (bool?)source.Attribute("Enabled") ?? true,
            });
        }
        PreparedPages = null;
    }

    private static float ToPoints(XElement element, string attribute, float fallback)
    {
        var mm = (string)element.Attribute(attribute);
        return mm == null ? fallback : float.Parse(mm, System.Globalization.CultureInfo.InvariantCulture) * 72f / 25.4f;
    }

    public void RegisterData(IEnumerable data, string name) => RegisterData(data, name, 1);

    public void RegisterData(IEnumerable data, string name, int maxNestingLevel)
    {
        var source = GetDataSource(name);
        if (source == null)
        {
            source = new DataSourceBase { Name = name, Enabled = false };
            dataSources.Add(source);
        }
        source.Data = data;
        source.MaxNestingLevel = maxNestingLevel;
    }

    /// <summary>The loaded template, each source in its Dictionary (a business object source when new) with its Enabled flag.</summary>
    public void Save(string fileName)
    {
        var dictionary = template.Root.Element("Dictionary");
        if (dictionary == null)
            template.Root.AddFirst(dictionary = new XElement("Dictionary"));
        foreach (var source in dataSources)
        {
            var element = dictionary.Elements().FirstOrDefault(e => ((string)e.Attribute("ReferenceName") ?? (string)e.Attribute("Name")) == source.Name);
            if (element == null)
                dictionary.Add(element = new XElement("BusinessObjectDataSource", new XAttribute("Name", source.Name), new XAttribute("ReferenceName", source.Name)));
            element.SetAttributeValue("Enabled", source.Enabled ? "true" : "false");
        }
        template.Save(fileName);
    }

    /// <summary>Null when neither the template nor RegisterData knows the name.</summary>
    public DataSourceBase GetDataSource(string alias) => dataSources.Find(s => s.Name == alias);

    public bool Prepare()
    {
        PreparedPages = new List<List<Action<SKCanvas>>> { new() };
        y = MARGIN;
        AddText(title, 0, TITLE_SIZE, true);
        y += TEXT_SIZE;
        foreach (var source in dataSources.Where(s => s.Enabled && s.Data != null))
        {
            foreach (var row in source.Data)
                AddObject(row, 0, source.MaxNestingLevel, new HashSet<object>(ReferenceEqualityComparer.Instance));
        }
        return true;
    }

    public void Export(ExportBase export, Stream stream) => export.Export(this, stream);

    public void Export(ExportBase export, string fileName) => export.Export(this, fileName);

    internal void DrawPage(SKCanvas canvas, int page)
    {
        foreach (var step in PreparedPages[page])
            step(canvas);
    }

    public void Dispose()
    {
        foreach (var picture in pictures)
            picture.Dispose();
        pictures.Clear();
        PreparedPages = null;
    }

    #region Layout

    private void AddObject(object obj, int indent, int levels, HashSet<object> shown)
    {
        shown.Add(obj);
        foreach (var property in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (!property.CanRead || property.GetIndexParameters().Length > 0)
                continue;
            object value;
            try
            {
                value = property.GetValue(obj);
            }
            catch (TargetInvocationException e)
            {
                value = e.InnerException?.Message;
            }
            AddValue(property.Name, value, indent, levels, shown);
        }
    }

    private void AddValue(string name, object value, int indent, int levels, HashSet<object> shown)
    {
        switch (value)
        {
            case null:
                AddText(name + ":", indent);
                break;
            case byte[] bytes:
                var picture = SKBitmap.Decode(bytes);
                if (picture == null)
                {
                    AddText($"{name}: {bytes.Length} bytes", indent);
                    break;
                }
                pictures.Add(picture);
                AddText(name + ":", indent);
                AddPicture(picture, indent);
                break;
            case string or IFormattable or ValueType:
                AddText($"{name}: {value}", indent);
                break;
            case IEnumerable items when levels > 0:
                AddText(name + ":", indent, TEXT_SIZE, true);
                var i = 1;
                foreach (var item in items)
                    AddValue($"{i++}", item, indent + 1, levels - 1, shown);
                break;
            default:
                if (levels > 0 && !shown.Contains(value))
                {
                    AddText(name + ":", indent, TEXT_SIZE, true);
                    AddObject(value, indent + 1, levels - 1, shown);
                }
                else
                    AddText($"{name}: {value}", indent);
                break;
        }
    }

    /// <summary>Wraps the text at the right margin and moves to a new page when the bottom is reached.</summary>
    private void AddText(string text, int indent, float size = TEXT_SIZE, bool bold = false)
    {
        var x = MARGIN + indent * INDENT;
        var paint = new SKPaint
        {
            TextSize = size,
            IsAntialias = true,
            Color = SKColors.Black,
            Typeface = SKTypeface.FromFamilyName(null, bold ? SKFontStyle.Bold : SKFontStyle.Normal),
        };
        var width = Math.Max(PageSize.Width - MARGIN - x, size * 4);
        var lines = text.Split('\n');
        foreach (var whole in lines)
        {
            var line = whole.TrimEnd('\r');
            do
            {
                var count = line.Length == 0 ? 0 : Math.Max(1, (int)paint.BreakText(line, width));
                var part = line.Substring(0, count);
                line = line.Substring(count);
                var baseline = Reserve(size * 1.35f) + size;
                PreparedPages[^1].Add(canvas => canvas.DrawText(part, x, baseline, paint));
            } while (line.Length > 0);
        }
    }

    /// <summary>Draws a picture at 96 pixels per inch, shrunk to fit the line width and a third of the page height.</summary>
    private void AddPicture(SKBitmap picture, int indent)
    {
        var x = MARGIN + indent * INDENT;
        var scale = Math.Min(0.75f, Math.Min((PageSize.Width - MARGIN - x) / picture.Width, PageSize.Height / 3 / picture.Height));
        var rect = SKRect.Create(x, 0, picture.Width * scale, picture.Height * scale);
        rect.Offset(0, Reserve(rect.Height + TEXT_SIZE / 2));
        PreparedPages[^1].Add(canvas => canvas.DrawBitmap(picture, rect));
    }

    /// <summary>Returns the top of a block of the given height, starting a new page when it does not fit.</summary>
    private float Reserve(float height)
    {
        if (y + height > PageSize.Height - MARGIN && y > MARGIN)
        {
            PreparedPages.Add(new List<Action<SKCanvas>>());
            y = MARGIN;
        }
        var top = y;
        y += height;
        return top;
    }

    #endregion
}
