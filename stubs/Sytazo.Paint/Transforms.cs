// Stand-in for the host Sytazo.Paint: the transforms a board permits on a tile, and their events.
using System;
using System.Windows;

namespace Sytazo.Paint
{
    [Flags]
    public enum PermittedTransforms
    {
        Translatable = 1,
        UniformScalable = 2,
        Rotatable = 4
    }

    public class TransformAttribute : Attribute
    {
        public TransformAttribute(PermittedTransforms permittedTransforms)
        {
            PermittedTransforms = permittedTransforms;
        }

        public PermittedTransforms PermittedTransforms { get; }
    }

    public interface ITransformSensitive
    {
        void TransformStarted(TransformRoutedEventArgs args);

        void TransformCompleted(TransformRoutedEventArgs args);
    }

    public class TransformRoutedEventArgs : RoutedEventArgs
    {
    }
}
