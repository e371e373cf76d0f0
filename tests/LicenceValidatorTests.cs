/*
 * Exercises LicenceValidator's machine identifier, key building, MD5 formatting and key-file
 * storage. bit.dat beside the test binaries is deleted before and after each test, so every test
 * starts with no stored key.
 */
using System;
using System.IO;
using Xunit;

namespace 聚划算商家自动出价器.Tests
{
    public class LicenceValidatorTests : IDisposable
    {
        private static readonly string keyFile = AppDomain.CurrentDomain.BaseDirectory + "bit.dat";

        public LicenceValidatorTests()
        {
            File.Delete(keyFile);
        }

        public void Dispose()
        {
            File.Delete(keyFile);
        }

        [Fact]
        public void IdentifierIsReadFromThisMachinesDisks()
        {
            // The identifier given when no disk is read (WMI failing).
            const string noDisks = "836986E95CB1A5CF551AAD9C1F5FC3B5";
            Assert.NotEqual(noDisks, LicenceValidator.DiskSerialNumber);
            // Reading the identifier twice checks that it stays stable, which matters because keys
            // are built from it.
            Assert.Equal(LicenceValidator.DiskSerialNumber, LicenceValidator.DiskSerialNumber);
        }

        [Fact]
        public void RefusesAKeyRebuiltForThisMachineWhoseDateHasPassed()
        {
            string key = LicenceValidator.Encrypt(LicenceValidator.DiskSerialNumber, new DateTime(2020, 1, 31));
            // Encrypt ends the key with the expiry date as yyyy-MM-dd. A past date must make
            // IsValid refuse a key otherwise built for this machine.
            Assert.EndsWith("2020-01-31", key);
            Assert.False(LicenceValidator.IsValid(key));
        }

        [Fact]
        public void Md5DoesNotPadBytes()
        {
            // MD5("abc") is 90 01 50 ...: the byte 0x01 gives "1".
            Assert.Equal("90150983CD24FB0D6963F7D28E17F72", LicenceValidator.Md5("abc"));
        }

        [Fact]
        public void WithNoKeyFileNothingIsValidAndAStoredKeyIsReadBack()
        {
            Assert.Equal("", LicenceValidator.ReadKey());
            Assert.False(LicenceValidator.IsValid());
            LicenceValidator.StoreKey("some key");
            Assert.Equal("some key", LicenceValidator.ReadKey());
        }
    }
}
