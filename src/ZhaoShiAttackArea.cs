/*
 * Describes a skill's attack area as one of two kinds: a Squald set by angle, isFill, max and min,
 * or a Square set by width and heigth. Only the parameter object for the chosen areaType is
 * created; the other stays null, so callers must read the one that matches areaType. Instances
 * come from an M_AttackArea record, from static presets with fixed numbers, or from clone. Clone
 * copies the values into new parameter objects, so editing the copy leaves the source unchanged.
 */
using UnityEngine;

public class ZhaoShiAttackArea
{
    public AttackAreaType areaType;

    public SqualdParam squaldParam;

    public SquareParam squareParam;

    public ZhaoShiAttackArea()
    {

    }

    /// <summary>
    /// Copies only the fields for the record's type; for a type other than Squald or Square, both
    /// parameter objects stay null.
    /// </summary>
    public ZhaoShiAttackArea(M_AttackArea area)
    {
        this.areaType = area.f_type;
        switch (this.areaType)
		{
		case AttackAreaType.Squald:
			this.squaldParam = new SqualdParam ();
			this.squaldParam.angle = area.f_squald_angle;
			this.squaldParam.isFill = area.f_squald_isfill;
			this.squaldParam.max = area.f_squald_max;
			this.squaldParam.min = area.f_squald_min;
			break;
		case AttackAreaType.Square:
			this.squareParam = new SquareParam ();
			this.squareParam.width = area.f_square_width;
			this.squareParam.heigth = area.f_square_height;
			break;
		}
    }

    /// <summary>
    /// Filled 90-degree Squald reaching 150, with min left at 0.
    /// </summary>
    public static ZhaoShiAttackArea getNormalQuan()
    {
        ZhaoShiAttackArea area = new ZhaoShiAttackArea();
        area.areaType = AttackAreaType.Squald;

        area.squaldParam = new SqualdParam();
        area.squaldParam.angle = 90;
        area.squaldParam.isFill = true;
        area.squaldParam.max = 150;

        return area;
    }

    /// <summary>
    /// Filled 60-degree Squald reaching 200; min stays 0.
    /// </summary>
    public static ZhaoShiAttackArea getNormalJian()
    {
        ZhaoShiAttackArea area = new ZhaoShiAttackArea();
        area.areaType = AttackAreaType.Squald;

        area.squaldParam = new SqualdParam();
        area.squaldParam.angle = 60;
        area.squaldParam.isFill = true;
        area.squaldParam.max = 200;

        return area;
    }

    /// <summary>
    /// Unlike the filled presets, this sets isFill false and a min of 100 below a max of 250, at 45
    /// degrees.
    /// </summary>
    public static ZhaoShiAttackArea getNormalQiang()
    {
        ZhaoShiAttackArea area = new ZhaoShiAttackArea();
        area.areaType = AttackAreaType.Squald;

        area.squaldParam = new SqualdParam();
        area.squaldParam.angle = 45;
        area.squaldParam.isFill = false;
        area.squaldParam.max = 250;
        area.squaldParam.min = 100;

        return area;
    }

    /// <summary>
    /// Narrowest preset: 15 degrees, not filled, from 150 to 1300.
    /// </summary>
    public static ZhaoShiAttackArea getNormalAnQi()
    {
        ZhaoShiAttackArea area = new ZhaoShiAttackArea();
        area.areaType = AttackAreaType.Squald;

        area.squaldParam = new SqualdParam();
        area.squaldParam.angle = 15;
        area.squaldParam.isFill = false;
        area.squaldParam.max = 1300;
        area.squaldParam.min = 150;

        return area;
    }

    /// <summary>
    /// Full 360 degrees out to 1300; getBanPing below is the same shape at 180.
    /// </summary>
    public static ZhaoShiAttackArea getQuanPing()
    {
        ZhaoShiAttackArea area = new ZhaoShiAttackArea();
        area.areaType = AttackAreaType.Squald;

        area.squaldParam = new SqualdParam();
        area.squaldParam.angle = 360;
        area.squaldParam.isFill = true;
        area.squaldParam.max = 1300;

        return area;
    }

    public static ZhaoShiAttackArea getBanPing()
    {
        ZhaoShiAttackArea area = new ZhaoShiAttackArea();
        area.areaType = AttackAreaType.Squald;

        area.squaldParam = new SqualdParam();
        area.squaldParam.angle = 180;
        area.squaldParam.isFill = true;
        area.squaldParam.max = 1300;

        return area;
    }

    /// <summary>
    /// Square whose width is fixed at 1300 while the caller sets the height.
    /// </summary>
    public static ZhaoShiAttackArea getZhiXian(int height)
    {
        ZhaoShiAttackArea area = new ZhaoShiAttackArea();
        area.areaType = AttackAreaType.Square;

        area.squareParam = new SquareParam();
        area.squareParam.width = 1300;
        area.squareParam.heigth = height;

        return area;
    }

    /// <summary>
    /// Filled 360-degree Squald whose reach is the caller's max.
    /// </summary>
    public static ZhaoShiAttackArea getYuan(int max)
    {
        ZhaoShiAttackArea area = new ZhaoShiAttackArea();
        area.areaType = AttackAreaType.Squald;

        area.squaldParam = new SqualdParam();
        area.squaldParam.angle = 360;
        area.squaldParam.isFill = true;
        area.squaldParam.max = max;

        return area;
    }

    /// <summary>
    /// Square with both sides from the caller.
    /// </summary>
    public static ZhaoShiAttackArea getFangXing(int width, int height)
    {
        ZhaoShiAttackArea area = new ZhaoShiAttackArea();
        area.areaType = AttackAreaType.Square;

        area.squareParam = new SquareParam();
        area.squareParam.width = width;
        area.squareParam.heigth = height;

        return area;
    }

    /// <summary>
    /// Any type other than Squald takes the Square branch and reads squareParam.
    /// </summary>
    public ZhaoShiAttackArea clone()
    {
        ZhaoShiAttackArea area = new ZhaoShiAttackArea();
        area.areaType = this.areaType;
        if (area.areaType == AttackAreaType.Squald)
        {
            area.squaldParam = new SqualdParam();
            area.squaldParam.angle = this.squaldParam.angle;
            area.squaldParam.isFill = this.squaldParam.isFill;
            area.squaldParam.max = this.squaldParam.max;
            area.squaldParam.min = this.squaldParam.min;
        }
        else
        {
            area.squareParam = new SquareParam();
            area.squareParam.width = this.squareParam.width;
            area.squareParam.heigth = this.squareParam.heigth;
        }

        return area;
    }
}

/// <summary>
/// Squald parameters; the presets use angles from 15 to 360 and pair max with a smaller min, which
/// stays 0 unless set.
/// </summary>
public class SqualdParam
{
    public int angle;

    public bool isFill;

    public int max;

    public int min;
}


/// <summary>
/// Square parameters; the field is spelled heigth, and every use shown follows that spelling.
/// </summary>
public class SquareParam
{
    public int width;

    public int heigth;
}
