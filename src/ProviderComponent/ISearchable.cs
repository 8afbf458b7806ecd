namespace TubeBox.ProviderComponent
{
    /// <summary>
    /// One way of searching a provider. Null means the input is not for this searchable, so the
    /// provider's chain goes on; an array, even an empty one, is the answer.
    /// </summary>
    interface ISearchable
    {
        Entry[] Search(string searchStr, int pageNum);
    }
}
