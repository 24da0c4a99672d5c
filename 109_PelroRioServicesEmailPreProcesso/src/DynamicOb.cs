/*
 * Provides a dynamic object backed by a dictionary, so member names are case-insensitive: every
 * key is upper-cased when stored and when looked up. Reading a member that was never set gives ""
 * instead of a binder error. The copy constructor copies the source's entries into a new
 * dictionary. Later adds to either object do not show in the other, but values that are reference
 * types stay shared.
 */
using System.Dynamic;
using System;
using System.Collections.Generic;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    public class DynamicOb : DynamicObject
    {
        Dictionary<string, object> internalDictionary;
        public DynamicOb()
        {
            internalDictionary = new Dictionary<string, object>();
        }

        public DynamicOb(DynamicOb source)
        {
            internalDictionary = source.GetDictionaryCopy();
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // For example, after Add("Price", 5), both obj.price and obj.PRICE return 5. Returning
            // true in every case means dynamic reads never raise a binder exception.
            string keyName = binder.Name.ToUpper();
            if (internalDictionary.ContainsKey(keyName))
            {
                result = internalDictionary[keyName];
            }
            else
            {
               result =  "";
            }
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            // The raw name is passed on; Add does the upper-casing, so obj.Price = 1 and obj.PRICE
            // = 2 write the same entry.
            string keyName = binder.Name;
            Add(keyName, value);
            return true;
        }

        public bool Contains(string keyName)
        {
            // A null keyName throws NullReferenceException from ToUpper, and the same holds for
            // Add and Get.
            return internalDictionary.ContainsKey(keyName.ToUpper());
        }

        public void Add(string keyName, Object value)
        {
            keyName = keyName.ToUpper();
            if (internalDictionary.ContainsKey(keyName)) internalDictionary[keyName] = value;
            else internalDictionary.Add(keyName, value);
        }

        /// <summary>
        /// Like Contains and Add, this lookup upper-cases the key; a missing entry
        /// returns "".
        /// </summary>
        public object Get(string keyName)
        {
          keyName = keyName.ToUpper();
          if (internalDictionary.ContainsKey(keyName)) return internalDictionary[keyName];
          return "";
            
        }

        public Dictionary<string, object> GetDictionaryCopy()
        {
            // The copy keeps the upper-cased keys, so a direct lookup on it must use upper case.
            return new Dictionary<string, object>(internalDictionary);
        }
    }
}
