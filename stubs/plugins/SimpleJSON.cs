// Stand-in for the SimpleJSON library: two scripts name its namespace and use nothing from it,
// and no package registry serves it.
namespace SimpleJSON
{
}
