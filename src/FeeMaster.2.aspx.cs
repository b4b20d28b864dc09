public partial class FeeMaster
{
}
