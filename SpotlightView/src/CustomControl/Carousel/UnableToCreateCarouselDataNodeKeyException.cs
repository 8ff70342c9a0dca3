/*
 * A custom exception type that adds no members of its own; each constructor passes its arguments
 * straight to the matching Exception constructor.
 */
using System;
using System.Runtime.Serialization;

namespace SpotlightView.CustomControl.Carousel
{
    class UnableToCreateCarouselDataNodeKeyException : Exception, ISerializable
    {
        public UnableToCreateCarouselDataNodeKeyException() : base() { }

        public UnableToCreateCarouselDataNodeKeyException(string message) : base(message) { }

        public UnableToCreateCarouselDataNodeKeyException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Restores the exception from SerializationInfo during deserialization; being protected,
        /// only this class or subclasses can call it directly.
        /// </summary>
        protected UnableToCreateCarouselDataNodeKeyException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
