/*
 * Contract for creating an annotation and deleting one by its Guid.
 */
using System;
using Client.Readers.Portable.Models;

namespace Client.Readers.Portable.Interfaces
{
    public interface IAnnotationProvider
    {
        Annotation AddAnnotation();
        void DeleteAnnotation(Guid annotationId);
    }
}
