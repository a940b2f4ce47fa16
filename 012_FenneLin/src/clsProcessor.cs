/// <summary>
/// G代码处理器: the address letters of a block and the machine it works for.
/// </summary>
public class clsProcessor
{
    public enum letters
    {
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    private static clsProcessor instance;

    public string Machine = "";

    public static clsProcessor Instance()
    {
        if (instance == null)
        {
            instance = new clsProcessor();
        }
        return instance;
    }

    public void Init(string machine)
    {
        Machine = machine;
    }
}
