using UnityEngine;

public static class Lerp
{
    /// <summary>
    /// float型のLerp関数
    /// </summary>
    /// <param name="_currentNum">現在値</param>
    /// <param name="_targetNum">目標値</param>
    /// <param name="_t">割合</param>
    public static float F_Lerp(float _currentNum, float _targetNum, float _t)
    {
        float res = 0.0f;
        res = _currentNum;
        // No clamp on _t, so values outside 0..1 extrapolate: 2 to 10 at 1.5 gives 14.
        res += (_targetNum - _currentNum) * _t;
        return res;
    }
}
