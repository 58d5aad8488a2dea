using System;

namespace Zaldefen.Common.IO
{
    public class RingBuffer<T>
    {
        private T[] buffer;
        private int head;
        private int tail;
        private int count;

        public RingBuffer(int capacity)
        {
            if (capacity <= 0)
            {
                throw new ArgumentException("Capacity must be greater than zero");
            }

            buffer = new T[capacity];
            head = 0;
            tail = 0;
            count = 0;
        }

        public int Count => count;
        public int Capacity => buffer.Length;
        public bool IsFull => count == Capacity;
        public bool IsEmpty => count == 0;

        public int SpaceLeft => Capacity - count;

        public void Enqueue(T item)
        {
            if (IsFull)
            {
                Resize(Capacity * 2);
            }

            buffer[tail] = item;
            tail = (tail + 1) % Capacity;
            count++;
        }

        public void Enqueue(byte[] data)
        {
            int length = data.Length;
            if (length > SpaceLeft)
            {
                Resize(System.Math.Max(Capacity * 2, count + length)); // Resize buffer if needed
            }

            int firstPartLength = System.Math.Min(length, Capacity - tail);
            Array.Copy(data, 0, buffer, tail, firstPartLength);
            Array.Copy(data, firstPartLength, buffer, 0, length - firstPartLength);

            tail = (tail + length) % Capacity;
            count += length;
        }

        public T Dequeue()
        {
            if (IsEmpty)
            {
                throw new InvalidOperationException("RingBuffer is empty");
            }

            T item = buffer[head];
            head = (head + 1) % Capacity;
            count--;

            return item;
        }

        public void Dequeue(byte[] buffer, int offset, int count)
        {
            if (count > this.count)
            {
                throw new InvalidOperationException("Not enough data in the buffer");
            }

            int firstPartLength = System.Math.Min(count, this.buffer.Length - this.head);

            Array.Copy(this.buffer, this.head, buffer, offset, firstPartLength);
            Array.Copy(this.buffer, 0, buffer, offset + firstPartLength, count - firstPartLength);

            this.head = (this.head + count) % this.buffer.Length;
            this.count -= count;
        }

        public T Peek()
        {
            if (IsEmpty)
            {
                throw new InvalidOperationException("RingBuffer is empty");
            }

            return buffer[head];
        }

        private void Resize(int newCapacity)
        {
            if (newCapacity <= Capacity)
            {
                throw new ArgumentException("New capacity must be greater than the current capacity.");
            }

            var newBuffer = new T[newCapacity];
            for (int i = 0; i < count; i++)
            {
                newBuffer[i] = buffer[(head + i) % Capacity];
            }

            buffer = newBuffer;
            head = 0;
            tail = count;
        }
    }

}
