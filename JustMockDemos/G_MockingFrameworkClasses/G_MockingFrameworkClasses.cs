/*
 * Deletes a file when it exists and reports whether it did, in two forms: Foo calls System.IO.File
 * directly, while FooRedux sends the same check-then-delete steps through an IFileHandler.
 * FileHandler is the default IFileHandler and forwards each call to File. The NUnit fixture builds
 * FooRedux with a JustMock interface mock in place of FileHandler, so no disk access happens. Each
 * test checks both the return value and how often Exists and Delete were called.
 */
using System.IO;
using NUnit.Framework;
using NUnit.Should;
using Telerik.JustMock;
using Telerik.JustMock.Helpers;

namespace JustMockDemos.G_MockingFrameworkClasses
{
    /// <summary>
    /// Mocking framework classes
    /// </summary>
    public class Foo
    {
        public bool ProcessFile(string path)
        {
            if (File.Exists(path))
            {
                //delete file
                File.Delete(path);
                return true;
            }

            return false;
        }
    }

    public interface IFileHandler
    {
        bool Exists(string path);
        void Delete(string path);
    }

    public class FileHandler : IFileHandler
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        public void Delete(string path)
        {
            File.Delete(path);
        }
    }

    public class FooRedux
    {
        private readonly IFileHandler _fileHandler;

        /// <summary>
        /// Parameterless construction wires in the real FileHandler, so these callers touch the
        /// disk; the tests use the other constructor to inject a mock.
        /// </summary>
        public FooRedux()
            : this(new FileHandler())
        {
        }

        public FooRedux(IFileHandler fileHandler)
        {
            _fileHandler = fileHandler;
        }

        public bool ProcessFile(string path)
        {
            if (_fileHandler.Exists(path))
            {
                //delete file
                _fileHandler.Delete(path);
                return true;
            }

            return false;
        }
    }

    [TestFixture]
    public class MockFileIOTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            // Fails the whole fixture unless the JustMock profiler is off; these tests need only
            // interface mocks, which work without it.
            Mock.IsProfilerEnabled.ShouldBeFalse();
        }

        [Test]
        public void Should_Delete_File_If_It_Exists()
        {
            // Arrange
            var fileHandlerMock = Mock.Create<IFileHandler>();
            var path = "Foo";

            fileHandlerMock
                .Arrange(x => x.Exists(path))
                .Returns(true)
                .OccursOnce();

            // Delete must be called exactly once; fileHandlerMock.Assert() below fails otherwise,
            // and it also fails if Exists was not called exactly once.
            fileHandlerMock
                .Arrange(x => x.Delete(path))
                .OccursOnce();

            // Act
            var fooRedux = new FooRedux(fileHandlerMock);
            fooRedux.ProcessFile(path).ShouldBeTrue();

            // Assert
            fileHandlerMock.Assert();
        }

        [Test]
        public void Should_Not_Delete_File_If_It_Doesnt_Exist()
        {
            // Arrange
            var fileHandlerMock = Mock.Create<IFileHandler>();
            var path = "Foo";

            fileHandlerMock
                .Arrange(x => x.Exists(path))
                .Returns(false)
                .OccursOnce();

            // OccursNever makes Assert fail if ProcessFile deletes after Exists has returned
            // false.
            fileHandlerMock
                .Arrange(x => x.Delete(path))
                .OccursNever();

            // Act
            var fooRedux = new FooRedux(fileHandlerMock);
            fooRedux.ProcessFile(path).ShouldBeFalse();

            // Assert
            fileHandlerMock.Assert();
        }
    }
}
