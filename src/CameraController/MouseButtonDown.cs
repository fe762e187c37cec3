/*
 * Internal enumeration naming the left, right and middle mouse buttons.
 */
namespace CameraController
{
    internal enum MouseButtonDown
    {
        MBD_LEFT, 
        MBD_RIGHT, 
        MBD_MIDDLE
    }
}
