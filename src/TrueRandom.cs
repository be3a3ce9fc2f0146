/*
 * Draws a cryptographic random integer and folds it into 0 to rangeMax-1, returning 0 whenever
 * rangeMax is zero or negative.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
public class TrueRandom : MonoBehaviour
{
    //  System.Security.Cryptography 命名空间提供加密服务，包括受保护数据的安全编码和解码、数字签名、散列算法以及随机数生成。
    //生成随机数  
    //范围：0--N-1  
    //val=TrueRandom.GetRanom(N); 
    
    //RandomNumberGenerator 是所有随机数生成器实现都从中继承的基类。
    static public int GetRanom(int rangeMax)
    {
        int val = 0;
        if(rangeMax <= 0)
        {
            val = 0;
        }
        else
        {
            byte[] rndBytes = new byte[4];
            new RNGCryptoServiceProvider().GetBytes(rndBytes);
            val = BitConverter.ToInt32(rndBytes, 0);

            // The remainder keeps the sign of the raw value, for example -7 % 5 is -2, so it is
            // negated to 2 below.
            val %= rangeMax;
            if (val < 0)
            {
                val = -val;
            }
        }

        return val;
    }
}
