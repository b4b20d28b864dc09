/// <summary>
/// Shared Ajax methods for the screens (registered by the reports).
/// </summary>
public class AjaxGeneral
{
}
