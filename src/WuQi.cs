/*
 * Holds a weapon's name, its BingQiType and a public shangHai value; only shangHai can change
 * after construction.
 */
using UnityEngine;

public class WuQi
{
    private BingQiType _bingqi;
    public int shangHai;
    private string _name;

    public BingQiType bingQi
    {
        get { return _bingqi; }
    }

    public string name
    {
        get { return _name; }
    }

    public WuQi(string name, BingQiType type, int ShangHai)
    {
        this._bingqi = type;
        this._name = name;
        this.shangHai = ShangHai;
    }
}
