/*
 * Base class for class-based enumerations; Id, Name and Description can only be set by the
 * constructor, because their setters are private.
 */
namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    public abstract class Enumeration
    {
        public int Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        protected Enumeration(int id, string name, string description)
        {
            (Id, Name, Description) = (id, name, description);
        }
        /// <summary>
        /// Only a null Description falls back to Name; an empty Description is not null, so
        /// ToString returns the empty string.
        /// </summary>
        public override string ToString() => Description ?? Name;


    }
}
