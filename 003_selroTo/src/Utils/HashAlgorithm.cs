/*
 * Reduces a string to a 32-bit value. ComputeHash pads the ASCII bytes with 0xFF to a multiple of
 * four and derives a 12-word key from the padded bytes with GenerateKey. It then runs each
 * little-endian 32-bit word through the keyed rounds in Encode and adds the results.
 */
using System;
using System.Text;
using System.Diagnostics;

namespace selroTo.Utils
{
  internal class HashAlgorithm {

    public HashAlgorithm() {
    }

    const int rounds = 5;

    //
    // rotate the word left.
    //
    private ushort RotateLeft(ushort w, ushort s) {
      return (ushort)((w << (s & 31))|(w >> (32 - (s & 31))));
    }

    //
    // given an array of bytes, produce a key which can later be
    // used to scramble data
    //
    private ushort[] GenerateKey(byte[] input) {

      // Encode consumes two whitening words plus two per round, 2 + 2 * 5 = 12, which is exactly
      // this length.
      const int keyLength = 12;
      int len = (input.Length + 1)/2;
      ushort[] arr = new ushort[len];
      ushort[] key = new ushort[keyLength];

      int i = input.Length;
      // Walking from the end packs each byte pair little-endian, so bytes 0x61, 0x62 become the
      // word 0x6261.
      while (i-- != 0) {
        arr[i / 2] = (ushort)((arr[i / 2] << 8) | input[i]);
      }

      key[0] = 20835;

      i = keyLength;
      int j = 0;
      while ((--i) != 0) {
        key[j + 1] = (ushort)(key[j++] + 31161);
      }

      int x;
      int n = Math.Max(len, keyLength);
      ushort A = 0, B = 0;

      // Mixes for three passes over the longer of key and data, cycling both indexes so each feeds
      // the other.
      i = 3 * n;
      j = 0;
      x = 0;
      while (i-- != 0) {
        key[j] += (ushort)(A + B);
        A = key[j] = RotateLeft(key[j], 3);
        arr[x] += (ushort)(A + B);
        B = arr[x] = RotateLeft(arr[x], (ushort)(A + B));

        if ((++j) >= keyLength)
          j = 0;
        if ((++x) >= len)
          x = 0;

      }

      return key;

    }

    //
    // perform a Feistel round based on the key provided 
    //
    private uint Encode(uint input, ushort[] key) {

      ushort a = (ushort)input;
      ushort b = (ushort)(input >> 16);

      int i = 0;
      a += key[i++];
      b += key[i++];

      int j = rounds;
      while ((j--) != 0) {
        a = (ushort)(a ^ b);
        a = (ushort)(RotateLeft(a, b) + key[i++]);
        b = (ushort)(b ^ a);
        b = (ushort)(RotateLeft(b, a) + key[i++]);
      }

      return (a | ((uint)b << 16));

    }

    private static uint[] ToUInt32Array(byte[] bytes) {
    
      Trace.Assert(bytes.Length % 4 == 0);

      uint[] words = new uint[bytes.Length / 4];

      int j = 0;

      for (int i = 0; i < words.Length; i++) {
        words[i] = bytes[j++];
        words[i] |= (uint)bytes[j++] << 8;
        words[i] |= (uint)bytes[j++] << 16;
        words[i] |= (uint)bytes[j++] << 24;
      }
    
      return words;
    }

    public uint ComputeHash(string plainText) {

      byte[] ba = Encoding.ASCII.GetBytes(plainText);

      //
      // generate the key to encode
      //
      int len = plainText.Length / 4 + 1;
      int encodingLength = len * 4;

      byte[] input = new byte[encodingLength];

      //
      // Fill the array with the input data and padding bytes
      //
      Array.Copy(ba, 0, input, 0, ba.Length);

      for (int i = ba.Length; i < input.Length; i++)
        input[i] = 0xff;

      ushort[] key = GenerateKey(input);

      uint[] rawInput = ToUInt32Array(input);

      uint result = 0;

      //
      // Encode the data and sum as we go along
      //
      for (int i = 0; i < len; i++) {
        // The running sum wraps modulo 2^32 under the default unchecked arithmetic.
        result += Encode(rawInput[i], key);
      }
     
      return result;

    }
  }
}
