namespace lorrevia.com.UCS.Monitor
{
    // A monitor sample that the node agent fills and hands in for judging.
    public class MNTBase
    {
    }
}
