namespace torneTec.MotionDesk.SceneEditor.Resource
{
    /// <summary>
    /// Resource ids of the help topics of the scene editor views.
    /// </summary>
    internal class ResourceIds
    {
        /// <summary>
        /// Help topic of the 2D view.
        /// </summary>
        internal const int SceneEditor2DView = 29300;

        /// <summary>
        /// Help topic of the 3D view.
        /// </summary>
        internal const int SceneEditor3DView = 29301;
    }
}
