// Stand-in for LitJson, which is not served here: the scripts import the namespace and call nothing in it.
namespace LitJson
{
}
