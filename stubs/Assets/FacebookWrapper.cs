// Stand-in for the Facebook SDK wrapper: pyramidController only imports its namespace; nothing calls into it.
namespace FacebookWrapperNamespace
{
    public class FacebookWrapper
    {
    }
}
