// Stand-in for LiveCharts 0.9.7 that draws nothing; this file uses no WPF types.
namespace LiveCharts
{
    public enum AxisOrientation
    {
        X,
        Y
    }

    public enum ScrollMode
    {
        None,
        X
    }

    public enum TooltipSelectionMode
    {
        SharedXValues
    }
}
