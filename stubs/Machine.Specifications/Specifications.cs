// Stand-in for MSpec (Machine.Specifications): the delegates and attributes that the spec uses.
using System;

namespace Machine.Specifications
{
    public delegate void Establish();

    public delegate void Because();

    public delegate void It();

    [AttributeUsage(AttributeTargets.Class)]
    public class SubjectAttribute : Attribute
    {
        public SubjectAttribute(string subject)
        {
            Subject = subject;
        }

        public string Subject { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TagsAttribute : Attribute
    {
        /// <summary>
        /// MSpec's TagsAttribute also takes further tags as params, while this one takes a single
        /// tag.
        /// </summary>
        public TagsAttribute(string tag)
        {
            Tag = tag;
        }

        public string Tag { get; private set; }
    }
}
