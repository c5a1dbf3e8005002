/*
 * Returns the rotation that turns a given axis to face the direction from start to end.
 */
using UnityEngine;

public static class AMath
{
    public static Quaternion Vec3ToQuaternion(Vector3 _start, Vector3 _end,Vector3 _vector)
    {

        Vector3 _vec3 = _end - _start;
        _vec3.Normalize();

        Quaternion _quat = Quaternion.FromToRotation(_vector, _vec3);

        return _quat;
    }
}
