/*
 * Shows how often NUnit setup methods run. TestFixtureSetUp runs once for the fixture, and SetUp
 * runs before each test, on the same fixture instance.
 */
using Machine.Specifications.Model;
using NUnit.Framework;

namespace JustMockDemos.B_NUnitBasics
{
    [TestFixture]
    public class SampleTestFixture
    {
        int _fixtureValue = 0;
        int _testValue = 0;

        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            _fixtureValue++;
        }

        [SetUp]
        public void Setup()
        {
            _testValue++;
        }

        [Test]
        public void Should_Execute_A_Test() {
            Assert.AreEqual(1, _fixtureValue);
            // SetUp has run once so far, so _testValue is 1.
            Assert.AreEqual(1, _testValue);        
        }

        [Test]
        public void Should_Execute_Another_Test() {
            Assert.AreEqual(1, _fixtureValue);
            // Expects 2 because SetUp already ran for the other test on this instance, so this
            // test relies on Should_Execute_A_Test running first.
            Assert.AreEqual(2, _testValue);        
        }
    }
}
