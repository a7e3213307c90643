namespace PelsaLio.ULWP.Camera
{
    /// <summary>
    /// A part of the camera's work that CameraController runs while it is registered.
    /// </summary>
    public interface ICameraControllerBehaviour
    {
        void OnRegister();
        void OnUnregister();
        void OnUpdate();
        void OnLateUpdate();
        void OnReset();
        void OnDesiredSizeChanged(int desiredWidth, int desiredHeight);
    }
}
