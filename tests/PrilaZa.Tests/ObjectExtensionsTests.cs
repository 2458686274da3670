using System.Collections.Generic;
using PrilaZa.Helpers;
using Xunit;

namespace PrilaZa.Tests
{
    public class ObjectExtensionsTests
    {
        public class Sample { public string Name { get; set; } public int Id { get; set; } }

        [Fact]
        public void AsDictionaryAndToObjectRoundTrip()
        {
            var dict = new Sample { Name = "a", Id = 3 }.AsDictionary();
            var back = dict.ToObject<Sample>();
            Assert.Equal("a", back.Name);
            Assert.Equal(3, back.Id);
        }

        [Fact]
        public void ToObjectThrowsOnUnknownKey()
        {
            var dict = new Dictionary<string, object> { ["Missing"] = 1 };
            Assert.ThrowsAny<System.Exception>(() => dict.ToObject<Sample>());
        }
    }
}
