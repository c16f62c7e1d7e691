// Stand-in for the ArabicSupport plug-in: Camera_Zoom imports its namespace and calls nothing in it.
namespace ArabicSupport
{
}
