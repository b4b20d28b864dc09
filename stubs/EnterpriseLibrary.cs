// Stand-in: the pages name Microsoft.Practices.EnterpriseLibrary.Data only in `using` lines;
// this empty namespace lets them compile. Nothing of the library is used.
namespace Microsoft.Practices.EnterpriseLibrary.Data
{
}
