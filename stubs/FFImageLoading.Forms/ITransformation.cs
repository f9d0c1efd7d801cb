// Stand-in for FFImageLoading.Work ITransformation: an image transformation, known by its key.
namespace FFImageLoading.Work;

public interface ITransformation
{
    string Key { get; }
}
