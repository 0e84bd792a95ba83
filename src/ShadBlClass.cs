namespace DallaRa
{
    internal class ShadBlClass
    {
        /// <summary>The label of a latitude or longitude (GlobalFunction.DirectionLbl)</summary>
        internal enum DirectionType : byte
        {
            North,
            South,
            East,
            West
        }
    }
}
