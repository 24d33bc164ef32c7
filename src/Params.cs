/// <summary>
/// Arguments handed to a tip or dialog.
/// </summary>
public class Params
{
    public object[] values;

    public static class Factory
    {
        public static Params Create(params object[] args)
        {
            Params p = new Params();
            p.values = args;
            return p;
        }
    }
}
