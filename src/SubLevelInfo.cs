using System.Collections.Generic;

public class SubLevelInfo
{
    public int length;
    public int width;
    public int height;
    public List<string> elements;
    public List<int> placeOrder;
    public List<int> resultOrder;

    public SubLevelInfo(int length, int width, int height)
    {
        this.length = length;
        this.width = width;
        this.height = height;
    }
}
