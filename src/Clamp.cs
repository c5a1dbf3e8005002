using UnityEngine;

public static class Clamp
{
    /// <summary>
    /// int型のクランプ関数
    /// </summary>
    /// <param name="_num">数値</param>
    /// <param name="_max">最大値</param>
    /// <param name="_min">最小値</param>
    /// <returns>返り値</returns>
    public static int I_Clamp(int _num, int _min, int _max)
    {
        // If _min exceeds _max, the result is always _min.
        int _res = 0;
        //Max値に設定
        _res = Mathf.Min(_num, _max);
        //Min値に更新
        _res = Mathf.Max(_res, _min);
        //返す
        return _res;
    }

    /// <summary>
    /// float型のクランプ関数
    /// </summary>
    /// <param name="_num">数値</param>
    /// <param name="_max">最大値</param>
    /// <param name="_min">最小値</param>
    /// <returns>返り値</returns>
    public static float F_Clamp(float _num, float _min, float _max)
    {
        // Same rule as the int version: _min wins when bounds cross.
        float _res = 0.0f;
        //Max値に設定
        _res = Mathf.Min(_num, _max);
        //Min値に更新
        _res = Mathf.Max(_res, _min);
        //返す
        return _res;
    }
}
