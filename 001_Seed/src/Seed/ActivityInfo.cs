/*
 * Pairs an integer order ID with a string value, both filled in by the constructor.
 */
using Seed;

namespace Seed
{
public class ActivityInfo
{
    public int orderID;
    public string js;

    public ActivityInfo(int id, string str)
    {
        orderID = id;
        js = str;
    }
}
}
